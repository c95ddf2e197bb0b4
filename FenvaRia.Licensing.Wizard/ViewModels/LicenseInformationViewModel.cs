using FenvaRia.Core.Licensing.Activation.Helpers.Solver;
using FenvaRia.Core.Licensing.Activation.Models.License;
using FenvaRia.Licensing.Wizard.ViewModels.Interfaces;

namespace FenvaRia.Licensing.Wizard.ViewModels
{
    /// <summary>
    /// One row of the licence table. Feature and product show their official names where the name
    /// solvers know the id, else the names the key runtime reported.
    /// </summary>
    public class LicenseInformationViewModel : ILicenseInformationViewModel
    {
        /// <summary>
        /// Takes the row's values from a licence entry.
        /// </summary>
        public LicenseInformationViewModel(ILicenseInformation licenseInformation, INameSolver featureNameSolver,
            INameSolver productNameSolver)
        {
            FeatureId = licenseInformation.Feature.Id;
            FeatureName = featureNameSolver.GetOfficialNameForId(FeatureId) ?? licenseInformation.Feature.Name;
            ProductId = licenseInformation.Product.Id;
            ProductName = productNameSolver.GetOfficialNameForId(ProductId) ?? licenseInformation.Product.Name;
            LicenseType = licenseInformation.LicenseType?.Type;
            Expiration = licenseInformation.LicenseType?.Expiration;
            HaspId = licenseInformation.HaspContainer?.Id;
            HaspType = licenseInformation.HaspContainer?.Type;
            HaspFirmwareVersion = licenseInformation.HaspContainer?.FirmwareVersion;
        }

        /// <summary>
        /// The feature's name.
        /// </summary>
        public string FeatureName { get; }

        /// <summary>
        /// The feature's id.
        /// </summary>
        public int FeatureId { get; }

        /// <summary>
        /// The product's name.
        /// </summary>
        public string ProductName { get; }

        /// <summary>
        /// The product's id.
        /// </summary>
        public int ProductId { get; }

        /// <summary>
        /// The licence type as the key runtime names it.
        /// </summary>
        public string LicenseType { get; }

        /// <summary>
        /// The expiration text.
        /// </summary>
        public string Expiration { get; }

        /// <summary>
        /// The id of the key (container) holding the licence.
        /// </summary>
        public string HaspId { get; }

        /// <summary>
        /// The key's type.
        /// </summary>
        public string HaspType { get; }

        /// <summary>
        /// The key's firmware version.
        /// </summary>
        public string HaspFirmwareVersion { get; }
    }
}
