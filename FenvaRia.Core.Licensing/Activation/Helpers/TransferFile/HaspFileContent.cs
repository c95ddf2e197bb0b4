/*
 * Immutable bundle of everything read from an activation request archive: the request's file name,
 * the parsed containers list, one customer-to-vendor file per container, the fingerprint and the
 * license metadata. The shown loader fills it and passes the file name without its directory.
 */
using System.Collections.Generic;
using FenvaRia.Core.Licensing.Activation.ExternalServices.Hasp.HaspFiles;

namespace FenvaRia.Core.Licensing.Activation.Helpers.TransferFile
{
    public class HaspFileContent
    {
        public HaspFileContent(string requestFileName,
            AvailableContainersHaspFile availableContainersHaspFile,
            IEnumerable<CustomerToVendorHaspFile> customerToVendorHaspFiles,
            FingerprintHaspFile fingerprintHaspFile,
            LicenseMetadata metadata)
        {
            RequestFileName = requestFileName;
            AvailableContainersHaspFile = availableContainersHaspFile;
            CustomerToVendorHaspFiles = customerToVendorHaspFiles;
            FingerprintHaspFile = fingerprintHaspFile;
            LicenseMetadata = metadata;
        }

        public string RequestFileName { get; }
        public AvailableContainersHaspFile AvailableContainersHaspFile { get; }
        public IEnumerable<CustomerToVendorHaspFile> CustomerToVendorHaspFiles { get; }
        public FingerprintHaspFile FingerprintHaspFile { get; }
        public LicenseMetadata LicenseMetadata { get; }
    }
}
