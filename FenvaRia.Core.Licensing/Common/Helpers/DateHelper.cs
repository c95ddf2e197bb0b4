using System;

namespace FenvaRia.Core.Licensing.Common.Helpers
{
    /// <summary>
    /// Date conversions for the key runtime's answers.
    /// </summary>
    internal static class DateHelper
    {
        /// <summary>
        /// The UTC time the given count of seconds after 1970-01-01 00:00 UTC.
        /// </summary>
        internal static DateTime FromUnixTime(long unixTime)
        {
            return DateTimeOffset.FromUnixTimeSeconds(unixTime).UtcDateTime;
        }
    }
}
