/*
 * Turns an unfiltered list of license information into a filtered list of the same element type.
 */
using System.Collections.Generic;
using FenvaRia.Core.Licensing.Activation.Models.License;

namespace FenvaRia.Licensing.Wizard.Helper.Filterer
{
    public interface ILicenseInformationFilterer
    {
        IList<ILicenseInformation> GetFilteredLicenseInformation(IList<ILicenseInformation> unfilteredLicenseInformation);
    }
}
