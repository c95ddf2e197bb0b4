/*
 * Holds vendor-to-customer XML text behind a property that only the class itself can set; nothing
 * is parsed.
 */
namespace FenvaRia.Core.Licensing.Activation.ExternalServices.Hasp.HaspFiles
{
    public class VendorToCustomerHaspFile
    {
        public VendorToCustomerHaspFile(string xmlData)
        {
            XmlData = xmlData;
        }

        public string XmlData { get; private set; }
    }
}
