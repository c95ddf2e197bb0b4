/*
 * Key operations expressed through typed files: reading available containers, the fingerprint and
 * one key's customer-to-vendor file by id, applying a vendor-to-customer file, and checking
 * availability and version support.
 */
using FenvaRia.Core.Licensing.Activation.ExternalServices.Hasp.HaspFiles;

namespace FenvaRia.Core.Licensing.Activation.ExternalServices.Hasp
{
    public interface IHaspNegotiator
    {
        IAvailableContainersHaspFile GetAvailableContainersHaspFile();
        CustomerToVendorHaspFile GetCustomerToVendorHaspFile(string haspId);
        FingerprintHaspFile GetFingerprintHaspFile();
        void UpdateLicense(VendorToCustomerHaspFile file);
        bool IsHaspAvailable();
        bool IsCurrentVersionSupported();
    }
}
