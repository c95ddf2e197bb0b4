/*
 * Holds license rows as LicenseInformationViewModel items, an initialiser that takes core
 * ILicenseInformation entries, and an IsExtended flag for the extended view.
 */
using System.Collections.Generic;
using FenvaRia.Core.Licensing.Activation.Models.License;

namespace FenvaRia.Licensing.Wizard.ViewModels.Interfaces
{
    public interface ILicenseInformationListViewModel
    {
        List<LicenseInformationViewModel> LicenseInformation { get; set; }
        bool IsExtended { get; set; }
        void InitLicenseInformation(IList<ILicenseInformation> licenseInformation);
    }
}
