/*
 * Removes every entry whose Usable flag is false and returns a new list in the original order,
 * leaving the input list unchanged.
 */
using System.Collections.Generic;
using System.Linq;
using FenvaRia.Core.Licensing.Activation.Models.License;

namespace FenvaRia.Licensing.Wizard.Helper.Filterer
{
    public class UnusableLicenseInformationFilterer : ILicenseInformationFilterer
    {
        public IList<ILicenseInformation> GetFilteredLicenseInformation(IList<ILicenseInformation> unfilteredLicenseInformation)
        {
            return unfilteredLicenseInformation.Where(x => x.Usable).ToList();
        }
    }
}
