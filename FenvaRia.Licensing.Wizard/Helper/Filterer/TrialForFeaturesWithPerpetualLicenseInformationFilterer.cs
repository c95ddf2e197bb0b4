/*
 * Drops trial-style entries when a perpetual entry exists for the same feature, keeping every
 * perpetual entry and the input order.
 */
using System.Collections.Generic;
using System.Linq;
using FenvaRia.Core.Licensing.Activation.Models.License;

namespace FenvaRia.Licensing.Wizard.Helper.Filterer
{
    public class TrialForFeaturesWithPerpetualLicenseInformationFilterer : ILicenseInformationFilterer
    {
        public IList<ILicenseInformation> GetFilteredLicenseInformation(IList<ILicenseInformation> unfilteredLicenseInformation)
        {
            var licenseInformations = new List<ILicenseInformation>();
            foreach (var licenseInformation in unfilteredLicenseInformation)
            {
                // The test compares exact runtime types, so an instance of a class derived from
                // PerpetualLicenseType does not count as perpetual here or below.
                if (licenseInformation.LicenseType.GetType() == typeof (PerpetualLicenseType))
                {
                    licenseInformations.Add(licenseInformation);
                }
                else
                {
                    // A non-perpetual entry survives only if no perpetual entry shares its feature
                    // id: with perpetual and trial entries for feature 5 and only a trial for
                    // feature 7, the feature 5 trial is removed and the feature 7 trial kept.
                    if (unfilteredLicenseInformation.All(x => x.Feature.Id != licenseInformation.Feature.Id
                                                              || x.LicenseType.GetType() != typeof (PerpetualLicenseType)))
                    {
                        licenseInformations.Add(licenseInformation);
                    }
                }
            }
            return licenseInformations;
        }
    }
}
