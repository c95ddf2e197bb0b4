/*
 * Loads an XML document from a path; load and parse errors reach the caller.
 */
using System.Xml.Linq;

namespace FenvaRia.Core.Licensing.Activation.Helpers.Xml
{
    public class XmlLoader : IXmlLoader
    {
        public XDocument LoadDocument(string path)
        {
            return XDocument.Load(path);
        }
    }
}
