/*
 * Holds fingerprint XML text unchanged behind a read-only property, giving it its own type;
 * nothing is parsed or checked.
 */
namespace FenvaRia.Core.Licensing.Activation.ExternalServices.Hasp.HaspFiles
{
    public class FingerprintHaspFile
    {
        private readonly string mXmlData;

        public FingerprintHaspFile(string xmlData)
        {
            mXmlData = xmlData;
        }

        public string XmlData
        {
            get { return mXmlData; }
        }
    }
}
