/*
 * Queries the attached hardware key once, at construction, for the licence manager version and the
 * key's type and id. The constructor calls HaspWrapper.GetInfo with the product's scope and a
 * query format taken from resources. It then walks the returned XML elements and copies three
 * attributes into read-only properties.
 */
using System;
using System.IO;
using System.Xml;

using FenvaRia.Core.Licensing.Common.Configuration;
using FenvaRia.Core.Licensing.Common.Helpers;
using FenvaRia.Core.Licensing.Properties;

namespace FenvaRia.Core.Licensing.Common.Services
{
    public sealed class HaspInfo : IHaspInfo
    {
        #region Constructors

        /// <summary>
        /// A property stays null when the XML has no matching element or the element lacks that
        /// attribute, because GetAttribute returns null.
        /// </summary>
        public HaspInfo(int productId)
        {
            var scope = Strings.ProductScope(productId);
            var format = Properties.Resources.HaspInfoQuery;

            var info = string.Empty;
            ExceptionChecking.CheckHaspStatus(HaspWrapper.GetInfo(scope, format, "VENDOR_CODE_PLACEHOLDER", ref info),
                                           "GetInfo");

            using (var reader =
                    new XmlTextReader(new StringReader(info))
                    {
                        WhitespaceHandling = WhitespaceHandling.None
                    })
            {
                while (reader.Read())
                {
                    // Skips text, declarations and end tags. Whitespace nodes never reach this
                    // check because WhitespaceHandling is None.
                    if (reader.NodeType != XmlNodeType.Element)
                    {
                        continue;
                    }

                    switch (reader.Name)
                    {
                        case "license_manager":
                            {
                                this.Version = reader.GetAttribute("version");
                            }
                            break;

                        // If several hasp elements are present, the last one read wins, because
                        // each overwrites both HaspType and HaspId.
                        case "hasp":
                            {
                                this.HaspType = reader.GetAttribute("type");
                                this.HaspId = reader.GetAttribute("id");
                            }
                            break;
                    }
                }
            }
        }

        #endregion

        #region IHaspInfo Members

        public string Version { get; }

        public string HaspType { get; }

        public string HaspId { get; }
        #endregion
    }
}
