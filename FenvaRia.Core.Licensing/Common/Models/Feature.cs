using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Aladdin.HASP;
using FenvaRia.Core.Licensing.Common.Helpers;

namespace FenvaRia.Core.Licensing.Common.Models
{
    /// <summary>
    /// A feature of a product as the key runtime reports it, with its licence and concurrency, and
    /// a session on it while logged in.
    /// </summary>
    public sealed class Feature
    {
        private readonly int mProductId;
        private HaspWrapper mHasp;

        private Feature(int productId)
        {
            mProductId = productId;
        }

        /// <summary>
        /// The feature id.
        /// </summary>
        public int Id { get; private set; }

        /// <summary>
        /// Whether the runtime reports the feature as usable.
        /// </summary>
        public bool IsUsable { get; private set; }

        /// <summary>
        /// The feature's licence; its Type is Undefined for a licence type it does not know.
        /// </summary>
        public License License { get; private set; }

        /// <summary>
        /// The feature's concurrency, or null when the feature has none.
        /// </summary>
        public Concurrency Concurrency { get; private set; }

        /// <summary>
        /// Whether Login opened a session that is still open. Tested with "is not null", since
        /// HaspWrapper's != operator would start the wrapper (and its platform check) even for a
        /// feature never logged in.
        /// </summary>
        public bool IsLoggedIn => mHasp is not null && mHasp.IsLoggedIn();

        /// <summary>
        /// Asks the key runtime for the features of the product and parses one Feature per feature
        /// element; a failed status throws a LicensingException.
        /// </summary>
        public static IEnumerable<Feature> LoadFeatures(int productId)
        {
            var info = string.Empty;

            ExceptionChecking.CheckHaspStatus(
                HaspWrapper.GetInfo(Strings.ProductScope(productId), Properties.Resources.HaspFeatureQuery, VendorCode.Code, ref info),
                "GetInfo");

            return ParseFeatures(info, productId);
        }

        /// <summary>
        /// One Feature for each feature element of the runtime's answer.
        /// </summary>
        internal static IList<Feature> ParseFeatures(string xml, int productId)
        {
            return XDocument.Parse(xml).Descendants("feature").Select(element => Parse(element, productId)).ToList();
        }

        /// <summary>
        /// Reads the id and usable attributes, the license element (by its license_type:
        /// perpetual, executions, expiration or timeperiod) and the concurrency element where
        /// present. A feature without the usable attribute counts as not usable.
        /// </summary>
        internal static Feature Parse(XElement featureElement, int productId)
        {
            var concurrencyElement = featureElement.Element("concurrency");

            return new Feature(productId)
            {
                Id = Convert.ToInt32(featureElement.Attribute("id").Value, CultureInfo.InvariantCulture),
                IsUsable = (bool?)featureElement.Attribute("usable") ?? false,
                License = ParseLicense(featureElement.Element("license")),
                Concurrency = concurrencyElement == null ? null : Concurrency.Parse(concurrencyElement)
            };
        }

        private static License ParseLicense(XElement licenseElement)
        {
            switch ((string)licenseElement?.Element("license_type"))
            {
                case "perpetual":
                    return new License { Type = LicenseType.Perpetual };
                case "executions":
                    return CountedLicense.ParseLicense(licenseElement);
                case "expiration":
                    return ExpiringLicense.ParseLicense(licenseElement);
                case "timeperiod":
                    return new License { Type = LicenseType.TimePeriod };
                default:
                    return new License { Type = LicenseType.Undefined };
            }
        }

        /// <summary>
        /// Opens a session on this feature within its product; a failed status throws a
        /// LicensingException. A feature the runtime reports as not usable is not logged in.
        /// </summary>
        public void Login()
        {
            if (!IsUsable)
            {
                return;
            }

            mHasp = new HaspWrapper(new HaspFeature(Id));
            ExceptionChecking.CheckHaspStatus(mHasp.Login(VendorCode.Code, Strings.ProductScope(mProductId)), "Login");
        }

        /// <summary>
        /// Closes the session if one is open; a failed status throws a LicensingException.
        /// </summary>
        public void Logout()
        {
            if (!IsLoggedIn)
            {
                return;
            }

            ExceptionChecking.CheckHaspStatus(mHasp.Logout(), "Logout");
            mHasp.Dispose();
            mHasp = null;
        }
    }
}
