/*
 * Writes activation archives in two forms. A request archive is assembled from freshly collected
 * local license data plus metadata supplied by the caller. A response archive is built from
 * vendor-to-customer texts keyed by container id. Both forms build a map from entry name to
 * content, using names from LicenseArchiveConstants, and hand it to the text archive saver.
 */
using System.Collections.Generic;
using System.Linq;
using FenvaRia.Core.Licensing.Activation.Models.License;

namespace FenvaRia.Core.Licensing.Activation.Helpers.TransferFile
{
    public class LicenseArchiveSaver : ILicenseArchiveSaver
    {
        private readonly ILicenseDataCollector mLicenseDataCollector;
        private readonly ITextArchiveSaver mTextArchiveSaver;
        private readonly ILicenseMetadataConverter mLicenseMetadataConverter;

        public LicenseArchiveSaver(ILicenseDataCollector licenseDataCollector, ITextArchiveSaver textArchiveSaver,
            ILicenseMetadataConverter licenseMetadataConverter)
        {
            mLicenseDataCollector = licenseDataCollector;
            mTextArchiveSaver = textArchiveSaver;
            mLicenseMetadataConverter = licenseMetadataConverter;
        }

        public void SaveRequestedLicenseData(string fileName, LicenseMetadata metadata)
        {
            var licenseData = mLicenseDataCollector.Collect();

            // Without a containers text the method returns without writing, so no file appears at
            // fileName.
            if (string.IsNullOrEmpty(licenseData.ContainersString))
            {
                return;
            }

            var archiveNameToContent = new Dictionary<string, string>
            {
                { LicenseArchiveConstants.LicenseMetadataFileName, mLicenseMetadataConverter.ToXmlString(metadata) },
                { LicenseArchiveConstants.AvailableLicensesFileName, licenseData.ContainersString },
                { LicenseArchiveConstants.FingerprintFileName, licenseData.FingerprintString },
            };

            // Keys are container ids, so id 42 becomes the entry c2v_42.xml, which matches what
            // the loader later looks for.
            foreach (var customerToVendorString in licenseData.CustomerToVendorStrings)
            {
                archiveNameToContent.Add(
                    string.Format(LicenseArchiveConstants.CustomerToVendorFileNameFormat, customerToVendorString.Key),
                    customerToVendorString.Value);
            }

            mTextArchiveSaver.Save(archiveNameToContent, fileName);
        }

        public void SaveLicenseDataResponse(IDictionary<string, string> vendorToCustomerStrings, string fileName)
        {
            // An empty map returns early, because passing it on would make the text archive saver
            // throw.
            if (vendorToCustomerStrings.Count == 0)
            {
                return;
            }

            var archiveNameToContent = vendorToCustomerStrings.ToDictionary(
                kvp => string.Format(LicenseArchiveConstants.VendorToCustomerFileNameFormat, kvp.Key),
                kvp => kvp.Value);

            mTextArchiveSaver.Save(archiveNameToContent, fileName);
        }
    }
}
