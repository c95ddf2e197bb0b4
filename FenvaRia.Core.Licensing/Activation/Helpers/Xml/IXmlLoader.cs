/*
 * Loads the XML document found at a path as an XDocument.
 */
using System.Xml.Linq;

namespace FenvaRia.Core.Licensing.Activation.Helpers.Xml
{
    public interface IXmlLoader
    {
        XDocument LoadDocument(string path);
    }
}
