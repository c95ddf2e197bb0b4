namespace FenvaRia.Core.Licensing.Activation.Models.License
{
    /// <summary>
    /// One entry of the licence list: a feature's licence, its product and container, and its
    /// four status flags.
    /// </summary>
    public class LicenseInformation : ILicenseInformation
    {
        /// <summary>
        /// The flags are given as the runtime's "true"/"false" texts; any other text throws a
        /// FormatException.
        /// </summary>
        public LicenseInformation(IHaspContainer haspContainer, ILicenseType licenseType, IProduct product,
            IFeature feature, string locked, string expired, string disabled, string usable)
        {
            HaspContainer = haspContainer;
            LicenseType = licenseType;
            Product = product;
            Feature = feature;
            Locked = bool.Parse(locked);
            Expired = bool.Parse(expired);
            Disabled = bool.Parse(disabled);
            Usable = bool.Parse(usable);
        }

        public IHaspContainer HaspContainer { get; set; }

        public ILicenseType LicenseType { get; set; }

        public IProduct Product { get; set; }

        public IFeature Feature { get; set; }

        public bool Locked { get; }

        public bool Expired { get; }

        public bool Disabled { get; }

        public bool Usable { get; }
    }
}
