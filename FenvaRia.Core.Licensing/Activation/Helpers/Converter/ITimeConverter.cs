/*
 * Converts second counts into whole days and Unix timestamps into DateTime values.
 */
using System;

namespace FenvaRia.Core.Licensing.Activation.Helpers.Converter
{
    public interface ITimeConverter
    {
        int SecondsToDays(int seconds);
        DateTime UnixTimeSecondsToDate(int seconds);
    }
}
