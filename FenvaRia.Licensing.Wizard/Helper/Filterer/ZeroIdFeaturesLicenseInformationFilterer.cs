/*
 * Removes every entry whose feature id equals 0 and returns a new list that keeps the original
 * order, without changing the input list.
 */
using System.Collections.Generic;
using System.Linq;
using FenvaRia.Core.Licensing.Activation.Models.License;

namespace FenvaRia.Licensing.Wizard.Helper.Filterer
{
    public class ZeroIdFeaturesLicenseInformationFilterer : ILicenseInformationFilterer
    {
        public IList<ILicenseInformation> GetFilteredLicenseInformation(IList<ILicenseInformation> unfilteredLicenseInformation)
        {
            return unfilteredLicenseInformation.Where(x => x.Feature.Id != 0).ToList();
        }
    }
}
