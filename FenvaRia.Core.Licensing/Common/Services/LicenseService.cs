/*
 * Holds the product's features in a lazily created singleton. UpdateFeatures loads every feature
 * for ProductId, groups them by feature id, then keeps one chosen instance per id; the license
 * queries, Login and Logout all work on that filtered set. ProductId is static and must be set
 * before the first Instance call, because the constructor loads features with it. Login changes
 * ProductId and reloads before logging each feature in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FenvaRia.Core.Licensing.Common.Models;
using FenvaRia.Core.Licensing.Common.Helpers;
using FenvaRia.Core.Licensing.Extensions;
using FenvaRia.Core.Licensing.Properties;

namespace FenvaRia.Core.Licensing.Common.Services {
    public sealed class LicenseService : ILicenseService {
        private static LicenseService mSingletonInstance;

        private readonly IDictionary<int, List<Feature>> mLicenses = new Dictionary<int, List<Feature>>();
        private Dictionary<int, Feature> mFilteredFeatures = new Dictionary<int, Feature>();

        public static int ProductId { get; set; }

        private LicenseService(int productId) {
            ProductId = productId;
            UpdateFeatures();
        }

        public static LicenseService Instance() {
            // Later calls return the existing instance and ignore any change to ProductId. Only
            // Login or an explicit UpdateFeatures call reloads with the new id.
            return mSingletonInstance ?? (mSingletonInstance = new LicenseService(ProductId));
        }

        public void UpdateFeatures() {
            mLicenses.Clear();
            mFilteredFeatures.Clear();

            foreach (var feat in Feature.LoadFeatures(ProductId)) {
                mLicenses.AddToValueList(feat.Id, feat);
            }

            mFilteredFeatures = FilterLicenses(mLicenses);
        }

        /// <summary>
        /// Returns a read-only copy that flattens every instance of every id, including those
        /// FilterLicenses passed over.
        /// </summary>
        public IEnumerable<Feature> Licenses => new List<Feature>(mLicenses.Values.SelectMany(m => m)).AsReadOnly();

        public IEnumerable<Feature> FilteredFeatures => mFilteredFeatures.Values;

        internal static Dictionary<int, Feature> FilterLicenses(IDictionary<int, List<Feature>> licenses) {
            var filtered = new Dictionary<int, Feature>();

            foreach (var license in licenses) {
                var licenseInstances = license.Value;

                if (licenseInstances.Count <= 0) {
                    continue;
                }

                // Filter out by perpetual first 
                var featureInstance =
                    licenseInstances.FirstOrDefault(k => k.License.Type == LicenseType.Perpetual && k.IsUsable) ??

                    // Filter out by the first usable license 
                    licenseInstances.FirstOrDefault(k => k.IsUsable) ??

                    // Otherwise just take the first one 
                    licenseInstances.First();

                filtered.Add(featureInstance.Id, featureInstance);
            }

            return filtered;
        }

        internal Feature GetFeatureById(int featureId) {
            return mFilteredFeatures.ContainsKey(featureId) ? mFilteredFeatures[featureId] : null;
        }

        public bool IsLicensed(int featureId) {
            var feature = GetFeatureById(featureId);
            // A feature missing from the filtered set reads as unlicensed rather than throwing.
            return feature?.IsLoggedIn ?? false;
        }

        public bool HasPerpetualLicense(int featureId) {
            var feature = GetFeatureById(featureId);
            // Only the chosen instance is checked, so a perpetual license that is not logged in
            // returns false.
            return feature != null && feature.IsLoggedIn && feature.License.Type == LicenseType.Perpetual;
        }

        public void Login(int productId) {
            ProductId = productId;
            UpdateFeatures();

            // Only the one chosen instance per id is logged in; the other instances in Licenses
            // are not.
            foreach (var feat in FilteredFeatures) {
                feat.Login();
            }
        }

        /// <summary>
        /// Logout does not reload, so it acts on whatever set the last UpdateFeatures or Login
        /// built.
        /// </summary>
        public void Logout() {
            foreach (var feat in FilteredFeatures) {
                feat.Logout();
            }
        }

        public static string GetDebugInfo()
        {
            var debugInfo = string.Empty;

            // GetInfo fills debugInfo by reference, and its status is handed to CheckHaspStatus
            // with the label "GetInfo".
            ExceptionChecking.CheckHaspStatus(HaspWrapper.GetInfo("<?xml version=\"1.0\" encoding=\"UTF-8\" ?><haspscope/>", Properties.Resources.HaspDebugQuery, VendorCode.Code, ref debugInfo), "GetInfo");

            return debugInfo;
        }
    }
}
