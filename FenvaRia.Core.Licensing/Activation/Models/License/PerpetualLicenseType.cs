using FenvaRia.Core.Licensing.Resources;

namespace FenvaRia.Core.Licensing.Activation.Models.License
{
    /// <summary>
    /// A licence that never expires.
    /// </summary>
    public class PerpetualLicenseType : ILicenseType
    {
        public PerpetualLicenseType(string haspLicenseType)
        {
            Type = haspLicenseType;
        }

        public string Type { get; }

        /// <summary>
        /// Always the unlimited text.
        /// </summary>
        public string Expiration => StringResources.PerpetualLicenseTypeExpirationUnlimited;
    }
}
