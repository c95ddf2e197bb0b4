/*
 * Holds one shared static HASP version value, 2.35.
 */
namespace FenvaRia.Core.Licensing.Activation.ExternalServices.Hasp.Constants
{
    public static class HaspVersion
    {
        public static double SupportedSinceVersion = 2.35;
    }
}
