/*
 * Exercises the licence models that LicenseService works from: parsing of the runtime's feature
 * XML into features with typed licences and optional concurrency, login gating on usability, and
 * the per-id choice among several features. It also checks status-to-exception conversion with
 * resource-backed messages, that both resource tables are embedded, and the name solvers. Each
 * test builds its input inline as XML, and the NewFeature helper produces single minimal features
 * for the login and filtering tests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Aladdin.HASP;
using FenvaRia.Core.Licensing.Activation.Helpers.Solver;
using FenvaRia.Core.Licensing.Common;
using FenvaRia.Core.Licensing.Common.Helpers;
using FenvaRia.Core.Licensing.Common.Models;
using FenvaRia.Core.Licensing.Common.Services;
using FenvaRia.Core.Licensing.Resources;
using Xunit;

namespace FenvaRia.Core.Licensing.Tests
{
    /// <summary>
    /// The licence models behind LicenseService, its choice among licences, its
    /// errors, and the official name solvers.
    /// </summary>
    public class LicenceModelTests
    {
        /// <summary>
        /// One document holds five features, one for each licence type the parser is expected to
        /// tell apart, including an unknown type.
        /// </summary>
        [Fact]
        public void FeaturesAreParsedWithTheirLicenceAndConcurrency()
        {
            // Feature 3 has no usable attribute and feature 5 has an unrecognised licence type, so
            // they cover the default usability and the fallback type.
            const string xml =
                "<hasp_info>" +
                "<feature id=\"1\" usable=\"true\"><license><license_type>perpetual</license_type></license>" +
                "<concurrency><export>local</export><count>station</count><seats>2</seats></concurrency></feature>" +
                "<feature id=\"2\" usable=\"false\"><license><license_type>executions</license_type>" +
                "<counter_fix>5</counter_fix><counter_var>1</counter_var></license></feature>" +
                "<feature id=\"3\"><license><license_type>expiration</license_type><exp_date>0</exp_date></license></feature>" +
                "<feature id=\"4\" usable=\"true\"><license><license_type>timeperiod</license_type></license></feature>" +
                "<feature id=\"5\" usable=\"true\"><license><license_type>other</license_type></license></feature>" +
                "</hasp_info>";

            // The same second argument, 10, is passed here and in NewFeature.
            var features = Feature.ParseFeatures(xml, 10);

            Assert.Equal(new[] { 1, 2, 3, 4, 5 }, features.Select(f => f.Id));
            Assert.Equal(new[] { true, false, false, true, true }, features.Select(f => f.IsUsable));
            // "other" is not a known licence type and maps to LicenseType.Undefined rather than
            // failing the parse.
            Assert.Equal(new[] { LicenseType.Perpetual, LicenseType.ExecutionCount, LicenseType.ExpirationDate, LicenseType.TimePeriod, LicenseType.Undefined },
                features.Select(f => f.License.Type));
            // The remaining count is counter_fix minus counter_var: 5 − 1 = 4.
            Assert.Equal(4, ((CountedLicense)features[1].License).ExecutionsRemaining);
            // Concurrency is only set when the feature carries a concurrency element, so feature
            // 2, which has none, gets null.
            Assert.NotNull(features[0].Concurrency);
            Assert.Null(features[1].Concurrency);
        }

        [Fact]
        public void OnlyAUsableFeatureIsLoggedIn()
        {
            var unusable = NewFeature(1, false, "perpetual");

            // Logging in an unusable feature returns without error and leaves it logged out.
            unusable.Login();

            Assert.False(unusable.IsLoggedIn);
            // A usable feature goes on to the key runtime, whose platform check refuses Linux.
            Assert.Throws<TypeInitializationException>(() => NewFeature(2, true, "perpetual").Login());
        }

        /// <summary>
        /// Each list is built to reach a different branch of the choice: key 1 offers a usable
        /// perpetual, key 2 only a usable time period, key 3 nothing usable, and key 4 is empty.
        /// </summary>
        [Fact]
        public void FilterTakesUsablePerpetualElseUsableElseFirst()
        {
            var licenses = new Dictionary<int, List<Feature>>
            {
                { 1, new List<Feature> { NewFeature(1, false, "perpetual"), NewFeature(1, true, "timeperiod"), NewFeature(1, true, "perpetual") } },
                { 2, new List<Feature> { NewFeature(2, false, "perpetual"), NewFeature(2, true, "timeperiod") } },
                { 3, new List<Feature> { NewFeature(3, false, "timeperiod"), NewFeature(3, false, "perpetual") } },
                { 4, new List<Feature>() },
            };

            // FilterLicenses returns one chosen feature per id, taken from the listed instances.
            var filtered = LicenseService.FilterLicenses(licenses);

            // The id with an empty list has nothing to choose from and is left out of the result.
            Assert.Equal(new[] { 1, 2, 3 }, filtered.Keys.OrderBy(k => k));
            // Key 1: the usable perpetual at index 2 wins over the usable time period at index 1
            // that precedes it.
            Assert.Same(licenses[1][2], filtered[1]);
            Assert.Same(licenses[2][1], filtered[2]);
            // Key 3: with no usable feature, the first one in the list is taken even though a
            // perpetual follows it.
            Assert.Same(licenses[3][0], filtered[3]);
        }

        /// <summary>
        /// "unlimited" seats are read as −1, and an unknown count word gives
        /// CountTrigger.Undefined. In the second case only Display is expected, so the entry
        /// written as " local", with a leading space, adds no flag.
        /// </summary>
        [Theory]
        [InlineData("unlimited", "local,network", "station", -1, CountTrigger.Station, Exports.Local | Exports.Network)]
        [InlineData("5", "display, local", "other", 5, CountTrigger.Undefined, Exports.Display)]
        public void ConcurrencyReadsSeatsExportsAndCount(string seats, string export, string count,
            int expectedSeats, CountTrigger expectedCount, Exports expectedExports)
        {
            var concurrency = Concurrency.Parse(XElement.Parse(
                $"<concurrency><export>{export}</export><count>{count}</count><seats>{seats}</seats></concurrency>"));

            Assert.Equal((expectedSeats, expectedCount, expectedExports),
                (concurrency.Seats, concurrency.CountTrigger, concurrency.Exports));
        }

        /// <summary>
        /// 60 hours ahead is 2.5 days and is truncated to 2 whole days. An expiry one hour in the
        /// past gives −1 and the text "Expired".
        /// </summary>
        [Theory]
        [InlineData(60, 2, "2")]
        [InlineData(-1, -1, "Expired")]
        public void ExpiringLicenseCountsWholeDaysLeft(int hoursFromNow, int days, string readable)
        {
            // exp_date is written as Unix seconds in UTC.
            var seconds = DateTimeOffset.UtcNow.AddHours(hoursFromNow).ToUnixTimeSeconds();

            var license = ExpiringLicense.ParseLicense(XElement.Parse(
                $"<license><license_type>expiration</license_type><exp_date>{seconds}</exp_date></license>"));

            Assert.Equal((days, readable), (license.DaysRemaining, license.DaysRemainingReadable));
        }

        [Theory]
        [InlineData(HaspStatus.FeatureNotFound, "HASP_FeatureNotFound")]
        [InlineData((HaspStatus)999, "HASP_UnknownError")]
        public void FailedStatusThrowsLicensingExceptionNamingOperationAndStatusText(HaspStatus status, string resourceKey)
        {
            // StatusOk passes without an exception, so only failed statuses throw.
            ExceptionChecking.CheckHaspStatus(HaspStatus.StatusOk, "Login");
            // A status value with no resource entry of its own, such as 999, falls back to the
            // HASP_UnknownError text.
            var error = Assert.Throws<LicensingException>(() => ExceptionChecking.CheckHaspStatus(status, "Login"));

            // The message joins the operation name and the localised status text in a fixed
            // pattern.
            Assert.Equal("Operation: Login, failed with error: " + Properties.Resources.ResourceManager.GetString(resourceKey), error.Message);
        }

        [Fact]
        public void EachResourceTableIsEmbeddedUnderItsName()
        {
            // Each of the two resource classes has to resolve a non-empty string, which shows its
            // table is found at run time.
            Assert.False(string.IsNullOrEmpty(StringResources.PerpetualLicenseTypeExpirationUnlimited));
            Assert.False(string.IsNullOrEmpty(Properties.Resources.HASP_UnknownError));
        }

        [Fact]
        public void NameSolversReadTheShippedEmptyLists()
        {
            // With the empty lists that ship, no id resolves, and the solvers return null rather
            // than throwing.
            Assert.Null(new FeatureNameSolver().GetOfficialNameForId(1));
            Assert.Null(new ProductNameSolver().GetOfficialNameForId(1));
        }

        /// <summary>
        /// Builds one feature with the given id, usable flag and licence type, and with no
        /// concurrency element.
        /// </summary>
        private static Feature NewFeature(int id, bool usable, string licenseType)
        {
            return Feature.Parse(XElement.Parse(
                $"<feature id=\"{id}\" usable=\"{(usable ? "true" : "false")}\"><license><license_type>{licenseType}</license_type></license></feature>"), 10);
        }
    }
}
