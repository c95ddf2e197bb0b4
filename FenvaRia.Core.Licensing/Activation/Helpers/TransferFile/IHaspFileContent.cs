/*
 * Read-only view of request data: its file name, the available-containers file, any number of
 * customer-to-vendor files, the fingerprint file and the license metadata.
 */
using System.Collections.Generic;
using FenvaRia.Core.Licensing.Activation.ExternalServices.Hasp.HaspFiles;

namespace FenvaRia.Core.Licensing.Activation.Helpers.TransferFile
{
    public interface IHaspFileContent
    {
        string RequestFileName { get; }
        AvailableContainersHaspFile AvailableContainersHaspFile { get; }
        IEnumerable<CustomerToVendorHaspFile> CustomerToVendorHaspFiles { get; }
        FingerprintHaspFile FingerprintHaspFile { get; }
        LicenseMetadata LicenseMetadata { get; }
    }
}
