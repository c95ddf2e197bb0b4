/*
 * Reads a zip archive of text entries through the injected text archive loader into a map from
 * entry name to content, then turns the expected entries into HASP file objects. For a request
 * archive the containers list is read first, because the customer-to-vendor entry names are
 * derived from the container ids it lists; the fingerprint and metadata entries have fixed names.
 * If an expected entry is absent, loading stops with an InvalidOperationException built from
 * MissingSectionErrorFormat that names the entry and the archive path. A response archive is read
 * without any name checks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using FenvaRia.Core.Licensing.Activation.ExternalServices.Hasp.HaspFiles;
using FenvaRia.Core.Licensing.Activation.Helpers.Converter;

namespace FenvaRia.Core.Licensing.Activation.Helpers.TransferFile
{
    public class LicenseArchiveLoader : ILicenseArchiveLoader
    {
        /// <summary>
        /// Placeholder 0 receives the entry name and placeholder 1 the archive path exactly as the
        /// caller passed it.
        /// </summary>
        public const string MissingSectionErrorFormat = "The required section {0} is missing in the file {1}.";
        private readonly ITextArchiveLoader mTextArchiveLoader;

        public LicenseArchiveLoader(ITextArchiveLoader textArchiveLoader)
        {
            mTextArchiveLoader = textArchiveLoader;
        }

        public HaspFileContent LoadRequestedLicenseData(string fileName)
        {
            // Every entry in the archive is read into the map, but only the entries named by the
            // constants are used afterwards.
            var archiveNameToContent = mTextArchiveLoader.Load(fileName);

            var availableContainersHaspFile = GetContainers(archiveNameToContent, fileName);
            var customerToVendorHaspFiles =
                GetCustomerToVendorHaspFiles(availableContainersHaspFile, archiveNameToContent, fileName);
            var fingerprintHaspFile = GetFingerprintHaspFile(archiveNameToContent, fileName);
            var metadata = GetMetadataFile(archiveNameToContent, fileName);

            // Only the name part of the path is kept, so a path ending in req.ic2v yields just
            // req.ic2v.
            return new HaspFileContent(Path.GetFileName(fileName), availableContainersHaspFile,
                customerToVendorHaspFiles, fingerprintHaspFile, metadata);
        }

        public IEnumerable<VendorToCustomerHaspFile> LoadLicenseDataResponse(string fileName)
        {
            // Every entry becomes a vendor-to-customer file whatever its name, and ToList runs the
            // conversion now rather than on each later enumeration.
            return mTextArchiveLoader.Load(fileName).Values.Select(x => new VendorToCustomerHaspFile(x)).ToList();
        }

        private FingerprintHaspFile GetFingerprintHaspFile(
            IDictionary<string, string> archiveNameToContent, string fileName)
        {
            // ContainsKey is checked first so that a missing entry reports the archive-specific
            // message instead of a KeyNotFoundException from the indexer.
            if (!archiveNameToContent.ContainsKey(LicenseArchiveConstants.FingerprintFileName))
            {
                throw new InvalidOperationException(
                    string.Format(MissingSectionErrorFormat, LicenseArchiveConstants.FingerprintFileName, fileName));
            }

            return new FingerprintHaspFile(archiveNameToContent[LicenseArchiveConstants.FingerprintFileName]);
        }

        private IEnumerable<VendorToCustomerHaspFile> GetVendorToCustomerHaspFiles(
            IDictionary<string, string> archiveNameToContent, IEnumerable<string> containerIds, string fileName)
        {
            var vendorToCustomers = new List<VendorToCustomerHaspFile>();
            foreach (var containerId in containerIds)
            {
                var vendorToCustomerFileName = string.Format(LicenseArchiveConstants.VendorToCustomerFileNameFormat,
                    containerId);

                if (!archiveNameToContent.ContainsKey(vendorToCustomerFileName))
                {
                    throw new InvalidOperationException(
                        string.Format(MissingSectionErrorFormat, vendorToCustomerFileName, fileName));
                }

                vendorToCustomers.Add(new VendorToCustomerHaspFile(archiveNameToContent[vendorToCustomerFileName]));
            }

            return vendorToCustomers;
        }

        private IEnumerable<CustomerToVendorHaspFile> GetCustomerToVendorHaspFiles(
            IAvailableContainersHaspFile availableContainersHaspFile, IDictionary<string, string> archiveNameToContent,
            string fileName)
        {
            // Ids are deduplicated because the containers list may name the same container more
            // than once; features on containers 7, 7 and 9 require only c2v_7.xml and c2v_9.xml.
            var customerToVendorFileNames = availableContainersHaspFile.ParseValue()
                .Select(c => string.Format(LicenseArchiveConstants.CustomerToVendorFileNameFormat, c.HaspContainer.Id))
                .Distinct();

            var customerToVendors = new List<CustomerToVendorHaspFile>();
            foreach (var customerToVendorFileName in customerToVendorFileNames)
            {
                // The first missing entry aborts the whole load, and entries found before it are
                // discarded.
                if (!archiveNameToContent.ContainsKey(customerToVendorFileName))
                {
                    throw new InvalidOperationException(
                        string.Format(MissingSectionErrorFormat, customerToVendorFileName, fileName));
                }

                customerToVendors.Add(new CustomerToVendorHaspFile(archiveNameToContent[customerToVendorFileName]));
            }

            return customerToVendors;
        }

        private LicenseMetadata GetMetadataFile(IDictionary<string, string> archiveNameToContent, string fileName)
        {
            if (!archiveNameToContent.ContainsKey(LicenseArchiveConstants.LicenseMetadataFileName))
            {
                throw new InvalidOperationException(
                    string.Format(MissingSectionErrorFormat, LicenseArchiveConstants.LicenseMetadataFileName,
                        fileName));
            }

            // The converter is built here with a DataContract-based serializer, so malformed
            // metadata XML surfaces as an exception from this call.
            var converter = new LicenseMetadataConverter(new XmlDataSerializer<LicenseMetadata>());
            return converter.FromXmlString(archiveNameToContent[LicenseArchiveConstants.LicenseMetadataFileName]);
        }

        private AvailableContainersHaspFile GetContainers(IDictionary<string, string> archiveNameToContent,
            string fileName)
        {
            if (!archiveNameToContent.ContainsKey(LicenseArchiveConstants.AvailableLicensesFileName))
            {
                throw new InvalidOperationException(
                    string.Format(MissingSectionErrorFormat, LicenseArchiveConstants.AvailableLicensesFileName,
                        fileName));
            }

            // The containers file gets a fresh TimeConverter, built the same way
            // LicenseDataCollector builds it.
            return new AvailableContainersHaspFile(
                archiveNameToContent[LicenseArchiveConstants.AvailableLicensesFileName], new TimeConverter());
        }
    }
}
