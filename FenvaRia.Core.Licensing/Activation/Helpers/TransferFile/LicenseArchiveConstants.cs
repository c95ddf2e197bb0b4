/*
 * Entry and file naming rules shared by the archive saver and the archive loader, so the names one
 * writes are the names the other looks up.
 */
namespace FenvaRia.Core.Licensing.Activation.Helpers.TransferFile
{
    public class LicenseArchiveConstants
    {
        /// <summary>
        /// Takes a container id, so 42 gives v2c_42.xml; c2v entry names follow the same pattern.
        /// </summary>
        public const string VendorToCustomerFileNameFormat = "v2c_{0}.xml";
        public const string RequestFileExtension = ".ic2v";
        public const string ResponseFileExtension = ".iv2c";

        public const string AvailableLicensesFileName = "AvailableLicenses.xml";
        public const string CustomerToVendorFileNameFormat = "c2v_{0}.xml";
        public const string FingerprintFileName = "Fingerprint.xml";
        /// <summary>
        /// Stamps the request name with year-month-day-hour-minute-second; the response name uses
        /// the same pattern.
        /// </summary>
        public const string RequestFileNameFormat = "qualelia_c2v_{0:yyyy-MM-dd-HH-mm-ss}.ic2v";
        /// <summary>
        /// Filters use the description|pattern form that file dialog filters expect.
        /// </summary>
        public const string RequestFileFilter = "Qualelia activation request file|*.ic2v";
        public const string ResponseFileNameFormat = "qualelia_v2c_{0:yyyy-MM-dd-HH-mm-ss}.iv2c";
        public const string ResponseFileFilter = "Qualelia activation response file|*.iv2c";

        public const string LicenseMetadataFileName = "LicenseMetadata.xml";
    }
}
