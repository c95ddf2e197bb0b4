/*
 * Provides version text for the about dialog. Number formats the executing assembly's major, minor
 * and build numbers. Date reads the assembly file's PE header for its link timestamp, optionally
 * converts it to a given time zone, and formats its year, month and day.
 */
using System;
using System.IO;
using System.Reflection;
using FenvaRia.Licensing.Wizard.Resources;

namespace FenvaRia.Licensing.Wizard.Helper
{
    public static class Version
    {
        public static string Number()
        {
            var version = Assembly.GetExecutingAssembly().GetName().Version;
            // Only three parts are passed, so the revision number never appears.
            return string.Format(StringResources.ViewAboutDialogVersionNumber, version.Major, version.Minor, version.Build);
        }

        public static string Date(TimeZoneInfo target = null)
        {
            var date = GetLinkTime(target);
            return string.Format(StringResources.ViewAboutDialogVersionDate, date.Year, date.Month, date.Day);
        }

        private static DateTime GetLinkTime(TimeZoneInfo target)
        {
            var path = Assembly.GetExecutingAssembly().Location;
            var buffer = new byte[2048];
            using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                // Only the first 2048 bytes are read, so the PE header offsets below must fall
                // within this buffer.
                stream.Read(buffer, 0, 2048);
            }
            // In the PE format, offset 60 of the DOS header holds the file offset of the PE
            // signature, and 8 bytes past it lies TimeDateStamp, after the 4-byte signature,
            // 2-byte Machine and 2-byte NumberOfSections; for example, a header at 128 puts the
            // stamp at 136.
            var peHeaderOffset = BitConverter.ToInt32(buffer, 60);
            var linkTimeSeconds = BitConverter.ToInt32(buffer, peHeaderOffset + 8);
            var epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // TimeDateStamp counts seconds since the Unix epoch in UTC, so adding it to the epoch
            // gives the UTC link time.
            var utcDateTime = epoch.AddSeconds(linkTimeSeconds);

            // Without a target zone the UTC date is returned, so near midnight the reported day
            // can differ from local time.
            if (target != null)
            {
                return TimeZoneInfo.ConvertTimeFromUtc(utcDateTime, target);
            }
            else return utcDateTime;
        }
    }
}
