/*
 * Vendor id and vendor code constants for calls that take a vendor argument.
 */
namespace FenvaRia.Core.Licensing.Activation.ExternalServices.Hasp.Constants
{
    public static class Vendor
    {
        public const string Id = "VENDOR_ID_PLACEHOLDER";
        public const string Code = "VENDOR_CODE_PLACEHOLDER";
    }
}
