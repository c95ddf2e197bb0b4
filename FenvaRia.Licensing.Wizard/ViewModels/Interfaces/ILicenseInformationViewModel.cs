/*
 * Read-only display fields for one license: feature and product names with numeric ids, the
 * license type, the expiration as text, and the HASP key's id, type and firmware version.
 */
using FenvaRia.Core.Licensing.Activation.Models.License;

namespace FenvaRia.Licensing.Wizard.ViewModels.Interfaces
{
    public interface ILicenseInformationViewModel
    {
        string FeatureName { get; }
        int FeatureId { get; }
        string ProductName { get; }
        int ProductId { get; }
        string LicenseType { get; }
        string Expiration { get; }

        string HaspId { get; }
        string HaspType { get; }
        string HaspFirmwareVersion { get; }
    }
}
