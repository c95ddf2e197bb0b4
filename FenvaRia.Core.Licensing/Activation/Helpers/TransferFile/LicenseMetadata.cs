/*
 * Holds a local time plus time zone data for the request archive. The zone is kept as its
 * serialized string so that it passes through XML serialization and round-trips through
 * TimeZoneInfo.
 */
using System;

namespace FenvaRia.Core.Licensing.Activation.Helpers.TransferFile
{
    public class LicenseMetadata
    {
        public DateTime LocalTime { get; set; }

        public string TimeZoneSerializedString { get; set; }

        public TimeZoneInfo GetTimeZoneInfo()
        {
            return TimeZoneInfo.FromSerializedString(TimeZoneSerializedString);
        }

        public void SetTimeZoneInfo(TimeZoneInfo timeZoneInfo)
        {
            TimeZoneSerializedString = timeZoneInfo.ToSerializedString();
        }
    }
}
