/*
 * Parses HASP hasp_info XML into one license-information entry per feature element, combining the
 * feature, its container key, license type and product. ParseValue walks the root's children and
 * hands each child of a feature to a helper by element name. It then builds the entry from the
 * feature's status attributes. Failures are contained per child: a bad one is logged and skipped
 * while the others are kept, and unreadable or unexpected documents yield an empty list.
 */
using FenvaRia.Core.Licensing.Activation.ExternalServices.Hasp.Constants;
using FenvaRia.Core.Licensing.Activation.Helpers.Converter;
using FenvaRia.Core.Licensing.Activation.Helpers.Logging;
using FenvaRia.Core.Licensing.Activation.Models.License;
using System;
using System.Collections.Generic;
using System.Xml;

namespace FenvaRia.Core.Licensing.Activation.ExternalServices.Hasp.HaspFiles
{
    public class AvailableContainersHaspFile : IAvailableContainersHaspFile
    {
        /// <summary>
        /// Used only for trial licenses, where it is passed to TrialLicenseType along with the raw
        /// start-time and total-time strings.
        /// </summary>
        private readonly ITimeConverter mTimeConverter;
        private readonly string mXmlData;
        private readonly ILog mLogger = new Log(typeof(AvailableContainersHaspFile));

        private const string HaspInfoNodeName = "hasp_info";
        private const string FeatureNodeNameAttributeName = "name";
        private const string FeatureNodeName = "feature";
        private const string FeatureNodeIdAttributeName = "id";
        private const string HaspNodeName = "hasp";
        private const string HaspIdNodeName = "id";
        private const string HaspFirmwareVersionNodeName = "version";
        private const string HaspTypeNodeName = "key_type";
        private const string HaspProductionDateNodeName = "production_date";
        private const string LicenseNodeName = "license";
        private const string LicenseTypeNodeName = "license_type";
        private const string LicenseTimeStartNodeName = "time_start";
        private const string LicenseTotalTimeNodeName = "total_time";
        private const string TrialLicenseName = "trial";
        private const string PerpetualLicenseName = "perpetual";
        private const string ProductNodeName = "product";
        private const string ProductNameNodeName = "name";
        private const string ProductIdNodeName = "id";
        private const string FeatureNodeLockedAttributeName = "locked";
        private const string FeatureNodeExpiredAttributeName = "expired";
        private const string FeatureNodeDisabledAttributeName = "disabled";
        private const string FeatureNodeUsableAttributeName = "usable";
        /// <summary>
        /// Compared case-sensitively with the key_type text; only containers of this type read a
        /// production date.
        /// </summary>
        private const string SlAdminMode = "SL-AdminMode";
        /// <summary>
        /// Name of the placeholder product with id -1, used for features that have no product
        /// child.
        /// </summary>
        private const string UnknownProduct = "Legacy";

        public AvailableContainersHaspFile(string xmlData, ITimeConverter timeConverter)
        {
            mXmlData = xmlData;
            mTimeConverter = timeConverter;
        }

        /// <summary>
        /// Malformed XML or a root other than hasp_info returns an empty list. Any exception while
        /// reading one child is logged at Info and drops only that child. Every child of the root
        /// reaches CreateLicenseInformation, whose attribute reads throw for elements without the
        /// four status attributes, so only children that carry them produce entries.
        /// </summary>
        public IList<ILicenseInformation> ParseValue()
        {
            var licenseInfos = new List<ILicenseInformation>();
            IFeature feature = null;
            IHaspContainer container = null;
            ILicenseType license = null;
            IProduct product = new Product(-1, UnknownProduct);
            XmlElement documentElement;

            try
            {
                var doc = new XmlDocument();
                doc.LoadXml(mXmlData);
                documentElement = doc.DocumentElement;
            }
            catch (XmlException)
            {
                return licenseInfos;
            }

            if (documentElement == null || documentElement.LocalName != HaspInfoNodeName)
            {
                return licenseInfos;
            }
            foreach (XmlNode featureNode in documentElement.ChildNodes)
            {
                try
                {
                    if (featureNode.LocalName == FeatureNodeName)
                    {
                        // Reset for each feature, so a feature without a product element reports
                        // the Legacy placeholder instead of the previous feature's product.
                        product = new Product(-1, UnknownProduct);
                        feature = GetFeature(featureNode);
                        // Children are matched by local name and other child elements are ignored.
                        // If a name repeats, the last occurrence wins.
                        foreach (XmlNode featureChildNode in featureNode.ChildNodes)
                        {
                            if (featureChildNode.LocalName == LicenseNodeName)
                            {
                                license = GetHaspLicense(featureChildNode);
                            }
                            else if (featureChildNode.LocalName == HaspNodeName)
                            {
                                container = GetHaspContainer(featureChildNode);
                            }
                            else if (featureChildNode.LocalName == ProductNodeName)
                            {
                                product = GetProduct(featureChildNode);
                            }
                        }
                    }
                    // An exception from any helper above, such as a missing node or a non-numeric
                    // id, skips this Add, so a partly read feature never enters the list.
                    var licenseInformation = CreateLicenseInformation(featureNode, container, license, product, feature);
                    licenseInfos.Add(licenseInformation);
                }
                catch (Exception ex)
                {
                    mLogger.Info(ex.Message);
                }
            }

            return licenseInfos;
        }

        /// <summary>
        /// The locked, expired, disabled and usable attribute texts are passed on as strings
        /// without interpretation. A missing attribute makes GetNamedItem return null, and the
        /// .Value read then throws.
        /// </summary>
        private ILicenseInformation CreateLicenseInformation(XmlNode featureNode, IHaspContainer haspContainer,
            ILicenseType haspLicense, IProduct product, IFeature feature)
        {
            string locked = featureNode.Attributes.GetNamedItem(FeatureNodeLockedAttributeName).Value;
            string expired = featureNode.Attributes.GetNamedItem(FeatureNodeExpiredAttributeName).Value;
            string disabled = featureNode.Attributes.GetNamedItem(FeatureNodeDisabledAttributeName).Value;
            string usable = featureNode.Attributes.GetNamedItem(FeatureNodeUsableAttributeName).Value;

            return new LicenseInformation(haspContainer,
                haspLicense, product, feature, locked, expired, disabled, usable);
        }

        /// <summary>
        /// Reads the product's id and name child elements; for example, id "3" and name "X" give
        /// Product(3, "X").
        /// </summary>
        private IProduct GetProduct(XmlNode featureChildNode)
        {
            string productId = featureChildNode.SelectSingleNode(ProductIdNodeName).InnerText;
            string productName = featureChildNode.SelectSingleNode(ProductNameNodeName).InnerText;
            return new Product(Convert.ToInt32(productId), productName);
        }

        private ILicenseType GetHaspLicense(XmlNode featureChildNode)
        {
            string licenseName = featureChildNode.SelectSingleNode(LicenseTypeNodeName).InnerText;
            return GetLicenseType(featureChildNode, licenseName);
        }

        /// <summary>
        /// Matches the lowercased name, so "Trial" and "TRIAL" both select the trial branch, while
        /// the license object keeps the original spelling. Any other type name yields null rather
        /// than an error.
        /// </summary>
        private ILicenseType GetLicenseType(XmlNode featureChildNode, string licenseName)
        {
            switch (licenseName.ToLower())
            {
                case TrialLicenseName:
                    return GetTrialLicenseType(featureChildNode, licenseName);
                case PerpetualLicenseName:
                    return new PerpetualLicenseType(licenseName);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Passes the start time and total time on as raw text; they are not converted here.
        /// </summary>
        private ILicenseType GetTrialLicenseType(XmlNode featureChildNode, string licenseName)
        {
            string startingLicenseDate = featureChildNode.SelectSingleNode(LicenseTimeStartNodeName).InnerText;
            string totalLicenseDaysNumber = featureChildNode.SelectSingleNode(LicenseTotalTimeNodeName).InnerText;
            return new TrialLicenseType(mTimeConverter, licenseName, startingLicenseDate, totalLicenseDaysNumber);
        }

        /// <summary>
        /// Builds the container from id, key_type and version, and a missing one of these throws.
        /// production_date is read only for SL-AdminMode keys, so other key types need not have it.
        /// </summary>
        private IHaspContainer GetHaspContainer(XmlNode featureChildNode)
        {
            string haspId = featureChildNode.SelectSingleNode(HaspIdNodeName).InnerText;
            string type = featureChildNode.SelectSingleNode(HaspTypeNodeName).InnerText;
            string version = featureChildNode.SelectSingleNode(HaspFirmwareVersionNodeName).InnerText;
            if (type == SlAdminMode)
            {
                string productionDate = featureChildNode.SelectSingleNode(HaspProductionDateNodeName).InnerText;
                return new HaspContainer(haspId, type, version, productionDate);
            }
            return new HaspContainer(haspId, type, version);
        }

        /// <summary>
        /// The feature id and name come from attributes, not child elements. A non-numeric id
        /// throws FormatException, which ParseValue catches.
        /// </summary>
        private IFeature GetFeature(XmlNode featureNode)
        {
            string featureId = featureNode.Attributes.GetNamedItem(FeatureNodeIdAttributeName).Value;
            string featureName = featureNode.Attributes.GetNamedItem(FeatureNodeNameAttributeName).Value;
            return new Feature(Convert.ToInt32(featureId), featureName);
        }
    }
}
