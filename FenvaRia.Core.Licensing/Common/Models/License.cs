namespace FenvaRia.Core.Licensing.Common.Models
{
    /// <summary>
    /// The licence of a feature; CountedLicense and ExpiringLicense add what their types count.
    /// </summary>
    public class License
    {
        /// <summary>
        /// The kind of licence.
        /// </summary>
        public LicenseType Type { get; set; }
    }
}
