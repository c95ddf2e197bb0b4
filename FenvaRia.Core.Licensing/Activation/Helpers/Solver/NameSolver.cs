/*
 * Parses an XML resource once, when the object is built, and answers id-to-name lookups against
 * the root's direct child elements that carry the configured tag, reading their id and name
 * attributes.
 */
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace FenvaRia.Core.Licensing.Activation.Helpers.Solver
{
    public abstract class NameSolver : INameSolver
    {
        private readonly XDocument mXmlDocument;
        private readonly string mNodeTag;
        private const string mNameTag = "name";
        private const string mIdTag = "id";

        protected NameSolver(string xmlString, string nodeTag)
        {
            mNodeTag = nodeTag;
            mXmlDocument = XDocument.Parse(xmlString);
        }

        public string GetOfficialNameForId(int id)
        {
            if (mXmlDocument?.Root == null)
            {
                return null;
            }

            // Ids are compared as text against the invariant-culture form of id, so 42 matches
            // id="42" but not id="042"; elements without an id attribute never match.
            var matchingNodes = mXmlDocument.Root.Elements(mNodeTag).Where(node =>
                (string)node.Attribute(mIdTag) == id.ToString(CultureInfo.InvariantCulture));
            // The first matching element wins; null comes back when nothing matches or the match
            // has no name attribute.
            return matchingNodes.FirstOrDefault()?.Attribute(mNameTag)?.Value;
        }
    }
}
