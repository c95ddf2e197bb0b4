using System;
using System.Linq;
using FenvaRia.Core.Licensing.Activation.ExternalServices.Hasp;
using FenvaRia.Core.Licensing.Activation.ExternalServices.Hasp.HaspFiles;
using FenvaRia.Core.Licensing.Activation.Helpers.Converter;
using FenvaRia.Core.Licensing.Activation.Models.License;
using FenvaRia.Core.Licensing.Resources;
using Xunit;

namespace FenvaRia.Core.Licensing.Tests
{
    /// <summary>
    /// What the key runtime reports (its availability and supported version too), read through
    /// HaspNegotiator; the licence list parsed by AvailableContainersHaspFile.
    /// </summary>
    public class LicenceListTests
    {
        [Fact]
        public void LicenceListGivesOneEntryPerReadableFeature()
        {
            const string xml =
                "<hasp_info>" +
                "<feature id=\"1\" name=\"Trial\" locked=\"false\" expired=\"false\" disabled=\"false\" usable=\"true\">" +
                "<license><license_type>trial</license_type><time_start>0</time_start><total_time>86400</total_time></license>" +
                "<hasp><id>111</id><key_type>SL-AdminMode</key_type><version>7.90</version><production_date>2024-01-02</production_date></hasp>" +
                "<product><id>10</id><name>Alpha</name></product></feature>" +
                "<feature id=\"x\" name=\"Broken\" locked=\"true\" expired=\"false\" disabled=\"false\" usable=\"true\"/>" +
                "<feature id=\"2\" name=\"Full\" locked=\"true\" expired=\"true\" disabled=\"true\" usable=\"false\">" +
                "<license><license_type>Perpetual</license_type></license>" +
                "<hasp><id>222</id><key_type>HASP-HL</key_type><version>4.1</version><production_date>2024-01-02</production_date></hasp>" +
                "</feature>" +
                "</hasp_info>";

            var list = new HaspNegotiator(new RuntimeDouble(xml)).GetAvailableContainersHaspFile().ParseValue();

            Assert.Equal(2, list.Count);
            var trial = list[0];
            Assert.Equal((1, "Trial"), (trial.Feature.Id, trial.Feature.Name));
            Assert.Equal((10, "Alpha"), (trial.Product.Id, trial.Product.Name));
            Assert.Equal(("111", "SL-AdminMode", "7.90", "2024-01-02"),
                (trial.HaspContainer.Id, trial.HaspContainer.Type, trial.HaspContainer.FirmwareVersion, trial.HaspContainer.ProductionDate));
            Assert.Equal(("trial", new DateTime(1970, 1, 2).ToShortDateString()), (trial.LicenseType.Type, trial.LicenseType.Expiration));
            Assert.Equal((false, false, false, true), (trial.Locked, trial.Expired, trial.Disabled, trial.Usable));
            var perpetual = list[1];
            Assert.Equal((2, "Full"), (perpetual.Feature.Id, perpetual.Feature.Name));
            Assert.Equal(-1, perpetual.Product.Id);
            Assert.Equal(("222", "HASP-HL"), (perpetual.HaspContainer.Id, perpetual.HaspContainer.Type));
            Assert.Null(perpetual.HaspContainer.ProductionDate);
            Assert.Equal(("Perpetual", StringResources.PerpetualLicenseTypeExpirationUnlimited),
                (perpetual.LicenseType.Type, perpetual.LicenseType.Expiration));
            Assert.Equal((true, true, true, false), (perpetual.Locked, perpetual.Expired, perpetual.Disabled, perpetual.Usable));
        }

        [Theory]
        [InlineData("<other><feature id=\"1\" name=\"A\" locked=\"true\" expired=\"false\" disabled=\"false\" usable=\"true\"/></other>")]
        [InlineData("not xml")]
        public void LicenceListOfAnotherKindIsEmpty(string xml)
        {
            Assert.Empty(new AvailableContainersHaspFile(xml, new TimeConverter()).ParseValue());
        }

        [Theory]
        [InlineData(null, "2.35", true, true)]
        [InlineData(null, "2.34", true, false)]
        [InlineData("no licence manager", "2.35", false, false)]
        public void RuntimeIsAvailableAndSupportedFromVersion235(string failure, string version, bool available, bool supported)
        {
            var negotiator = new HaspNegotiator(new RuntimeDouble(
                failure == null ? $"<hasp_info><hasp><version>{version}</version></hasp></hasp_info>" : null));

            Assert.Equal(available, negotiator.IsHaspAvailable());
            if (available)
            {
                Assert.Equal(supported, negotiator.IsCurrentVersionSupported());
            }
        }

        [Theory]
        [InlineData("UNINITIALIZED", "2592000", "30 days")]
        [InlineData("Uninitialized", "many", "uninitialized")]
        [InlineData("soon", "2592000", "undefined")]
        [InlineData("99999999999", "2592000", "undefined")]
        public void TrialExpirationFollowsItsStartAndLength(string start, string total, string expected)
        {
            var trial = new TrialLicenseType(new TimeConverter(), "trial", start, total);

            var expiration = expected switch
            {
                "30 days" => trial.Uninitialized + string.Format(trial.TrialDuration, 30),
                "uninitialized" => trial.Uninitialized,
                _ => trial.Undefined,
            };
            Assert.Equal(expiration, trial.Expiration);
        }
    }
}
