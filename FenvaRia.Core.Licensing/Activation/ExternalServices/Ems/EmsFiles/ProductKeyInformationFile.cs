/*
 * Wraps the XML text returned by EMS for a product key and reads two things from it on demand: the
 * key's entitlement counts with its licensed products, and the customer id. The text and
 * registration level are stored at construction. Each call parses the text again, so the methods
 * can be called repeatedly and in any order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using FenvaRia.Core.Licensing.Activation.Models.ProductKey;

namespace FenvaRia.Core.Licensing.Activation.ExternalServices.Ems.EmsFiles
{
    public class ProductKeyInformationFile
    {
        private const string mProductKeyNodeName = "productKey";
        private const string mAvailable = "available";
        private const string mProductInfo = "productInfo";
        private const string mProductKeyId = "productKeyId";
        private const string mTotalEntitled = "totalEntitled";
        private const string mProductName = "productName";
        private const string mProductIdentifier = "productIdentifier";
        private const string mCustomerId = "customerId";
        private const string mNotValidXmlFormat = "The response xml is not valid.";
        private readonly string mXmlData;
        /// <summary>
        /// Not read from the XML; it is passed unchanged into each ProductKeyInformation built.
        /// </summary>
        private readonly RegistrationRequiringLevel mRegistrationRequiringLevel;


        public ProductKeyInformationFile(string responseData, RegistrationRequiringLevel registrationRequiringLevel)
        {
            mXmlData = responseData;
            mRegistrationRequiringLevel = registrationRequiringLevel;
        }

        private static XDocument LoadFromString(string content)
        {
            using (StringReader reader = new StringReader(content))
            {
                return XDocument.Load(reader);
            }
        }

        /// <summary>
        /// Returns null when the text is not well-formed XML or its root is not productKey, so
        /// callers must allow for null. Otherwise SelectSingleNode with a bare name picks the first
        /// child element of that name. A missing productKeyId, totalEntitled or available element,
        /// or a productInfo lacking either attribute, causes a NullReferenceException that is
        /// rethrown as EmsException. Non-numeric counts or identifiers throw FormatException from
        /// Convert.ToInt32, which is not caught here.
        /// </summary>
        public ProductKeyInformation GetProductKeyInformation()
        {
            ProductKeyInformation productKeyInformation;
            XmlElement documentElement;

            try
            {
                var doc = new XmlDocument();
                doc.LoadXml(mXmlData);
                documentElement = doc.DocumentElement;
            }
            catch (XmlException)
            {
                return null;
            }

            if (documentElement == null || documentElement.LocalName != mProductKeyNodeName)
            {
                return null;
            }
            try
            {
                string productKeyId = documentElement.SelectSingleNode(mProductKeyId).InnerText;
                string entitledText = documentElement.SelectSingleNode(mTotalEntitled).InnerText;
                string availableText = documentElement.SelectSingleNode(mAvailable).InnerText;
                int entitled = Convert.ToInt32(entitledText);
                int available = Convert.ToInt32(availableText);
                // Each productInfo child becomes one LicensedObject; for example, productName "A"
                // with productIdentifier "12" yields LicensedObject(12, "A"). The nested anonymous
                // types carry earlier values forward, hence t.t.t.productName.
                List<LicensedObject> licensedObjects = documentElement.ChildNodes
            .Cast<XmlNode>()
            .Where(productKeyChildNode => productKeyChildNode.LocalName == mProductInfo)
            .Select(productKeyChildNode => new { productKeyChildNode, productName = productKeyChildNode.Attributes.GetNamedItem(mProductName).Value })
            .Select(t => new { t, productIdentifierAsString = t.productKeyChildNode.Attributes.GetNamedItem(mProductIdentifier).Value })
            .Select(t => new { t, productIdentifier = Convert.ToInt32(t.productIdentifierAsString) })
            .Select(t => new LicensedObject(t.productIdentifier, t.t.t.productName))
            .ToList();
                productKeyInformation = new ProductKeyInformation(productKeyId, entitled, available, licensedObjects,
                    mRegistrationRequiringLevel);
            }
            catch (NullReferenceException)
            {
                throw new EmsException(mNotValidXmlFormat);
            }
            return productKeyInformation;
        }

        /// <summary>
        /// Reads the root's customerId child with LINQ to XML and returns "" when the root has no
        /// such child. EmsNegotiator treats that as no customer registered yet. Malformed XML still
        /// throws XmlException from the load.
        /// </summary>
        public string GetCustomerId()
        {
            try
            {
                XDocument xdoc = LoadFromString(mXmlData);
                return xdoc.Root.Element(mCustomerId).Value;
            }
            catch (NullReferenceException)
            {
                return "";
            }
        }
    }
}
