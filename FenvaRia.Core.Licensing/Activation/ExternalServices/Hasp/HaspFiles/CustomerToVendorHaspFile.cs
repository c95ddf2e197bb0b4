/*
 * Holds customer-to-vendor XML text behind a read-only property, giving it its own type; nothing
 * is parsed or checked.
 */
namespace FenvaRia.Core.Licensing.Activation.ExternalServices.Hasp.HaspFiles
{
    public class CustomerToVendorHaspFile
    {
        private readonly string mXmlData;

        public CustomerToVendorHaspFile(string xmlData)
        {
            mXmlData = xmlData;
        }

        public string XmlData
        {
            get { return mXmlData; }
        }
    }
}
