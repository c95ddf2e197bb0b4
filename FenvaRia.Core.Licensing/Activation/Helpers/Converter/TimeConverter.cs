/*
 * Converts second counts to whole days and Unix-epoch second values to DateTime.
 */
using System;

namespace FenvaRia.Core.Licensing.Activation.Helpers.Converter
{
    public class TimeConverter : ITimeConverter
    {
        private static readonly DateTime StartDate = new DateTime(1970, 1, 1);
        private const int SecondsToDaysDivider = 60 * 60 * 24;

        public int SecondsToDays(int seconds)
        {
            // Integer division truncates: 200000 seconds gives 2 days, not 2.31.
            return seconds / SecondsToDaysDivider;
        }

        public DateTime UnixTimeSecondsToDate(int seconds)
        {
            return StartDate.AddSeconds(seconds);
        }
    }
}
