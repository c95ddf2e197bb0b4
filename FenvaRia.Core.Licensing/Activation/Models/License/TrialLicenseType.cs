/*
 * Describes a trial license by its type and by a display expiration that is computed once, in the
 * constructor, from start and total time strings.
 */
using System;
using FenvaRia.Core.Licensing.Activation.Helpers.Converter;
using FenvaRia.Core.Licensing.Resources;

namespace FenvaRia.Core.Licensing.Activation.Models.License
{
    public class TrialLicenseType : ILicenseType
    {
        private readonly ITimeConverter mTimeConverter;

        /// <summary>
        /// Field initializers run before the constructor body, so these resource texts are ready
        /// when GetExpiration uses them.
        /// </summary>
        public readonly string Uninitialized = StringResources.TrialLicenseTypeExpirationUninitialized;
        public readonly string Undefined = StringResources.TrialLicenseTypeExpirationUndefined;
        public readonly string TrialDuration = StringResources.TrialLicenseTypeTrialDurationDaysExtension;

        public TrialLicenseType(ITimeConverter timeConverter, string haspLicenseType, string startTime, string totalTime)
        {
            mTimeConverter = timeConverter;
            Type = haspLicenseType;
            Expiration = GetExpiration(startTime, totalTime);
        }

        public string Type { get; }

        public string Expiration { get; }

        private string GetExpiration(string startTime, string totalTime)
        {
            var expiration = Undefined;

            // An uninitialized start, matched case-insensitively, means no expiry date exists yet,
            // so the text reports the trial length instead.
            if (startTime.Equals(Uninitialized, StringComparison.OrdinalIgnoreCase))
            {
                return GetTrialDuration(totalTime);
            }

            try
            {
                // Both values are whole seconds; the expiration is the start, converted from Unix
                // seconds, plus the duration, shown as a short date in the current culture.
                var trialDuration = Convert.ToInt32(totalTime);
                var unixTimeSeconds = Convert.ToInt32(startTime);
                var startDateTime = mTimeConverter.UnixTimeSecondsToDate(unixTimeSeconds);

                expiration = startDateTime.AddSeconds(trialDuration).ToShortDateString();
            }
            catch (FormatException)
            {
            }
            catch (OverflowException)
            {
            }

            // Non-numeric or out-of-range input, such as totalTime "abc" or "3000000000", leaves
            // the Undefined text.
            return expiration;
        }

        private string GetTrialDuration(string totalTime)
        {
            var duration = Uninitialized;

            try
            {
                var trialDuration = Convert.ToInt32(totalTime);
                var durationDays = mTimeConverter.SecondsToDays(trialDuration);

                // The days count fills TrialDuration's placeholder and is appended to the
                // Uninitialized text; if totalTime is bad, the plain Uninitialized text is
                // returned.
                duration += string.Format(TrialDuration, durationDays);
            }
            catch (FormatException)
            {
            }
            catch (OverflowException)
            {
            }

            return duration;
        }
    }
}
