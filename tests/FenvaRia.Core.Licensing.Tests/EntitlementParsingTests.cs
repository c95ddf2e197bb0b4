using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using FenvaRia.Core.Licensing.Activation.ExternalServices;
using FenvaRia.Core.Licensing.Activation.ExternalServices.Ems;
using FenvaRia.Core.Licensing.Activation.ExternalServices.Ems.EmsFiles;
using Xunit;

namespace FenvaRia.Core.Licensing.Tests
{
    /// <summary>
    /// What the entitlement service answers, read by ProductKeyInformationFile and
    /// ProtocolExtensions, and the activation request built for it.
    /// </summary>
    public class EntitlementParsingTests
    {
        private const string ProductKeyXml =
            "<productKey><productKeyId>PK-1</productKeyId><totalEntitled>5</totalEntitled><available>3</available>" +
            "<productInfo productName=\"Alpha\" productIdentifier=\"10\"/><productInfo productName=\"Beta\" productIdentifier=\"11\"/>" +
            "<customerId>C-7</customerId></productKey>";

        [Fact]
        public void ProductKeyResponseGivesItsValues()
        {
            var file = new ProductKeyInformationFile(ProductKeyXml, RegistrationRequiringLevel.Mandatory);

            var info = file.GetProductKeyInformation();

            Assert.Equal("PK-1", info.ProductKey);
            Assert.Equal(5, info.TotalEntitled);
            Assert.Equal(3, info.Available);
            Assert.Equal(RegistrationRequiringLevel.Mandatory, info.RegistrationRequiringLevel);
            Assert.Equal(new[] { "10 Alpha", "11 Beta" },
                info.LicensedObjects.Select(o => o.ProductIdentifier + " " + o.ProductName));
            Assert.Equal("C-7", file.GetCustomerId());
            Assert.Equal("", new ProductKeyInformationFile("<productKey/>", RegistrationRequiringLevel.NotRequired).GetCustomerId());
        }

        [Theory]
        [InlineData("<error>refused</error>")]
        [InlineData("refused")]
        public void ProductKeyResponseOfAnotherKindGivesNull(string response)
        {
            Assert.Null(new ProductKeyInformationFile(response, RegistrationRequiringLevel.NotRequired).GetProductKeyInformation());
        }

        [Fact]
        public void ProductKeyResponseMissingAnElementThrowsEmsException()
        {
            var file = new ProductKeyInformationFile(ProductKeyXml.Replace("<productKeyId>PK-1</productKeyId>", ""),
                RegistrationRequiringLevel.NotRequired);

            Assert.Throws<EmsException>(() => file.GetProductKeyInformation());
        }

        [Fact]
        public void FingerprintPostDataCarriesTheFingerprintAsC2V()
        {
            var post = XElement.Parse("<fp a=\"1\"/>".CreateFingerPrintPostData());

            var input = post.Element("activationInput");
            Assert.Equal("activation", post.Name.LocalName);
            Assert.Equal("<fp a=\"1\"/>", input.Element("activationAttribute").Element("attributeValue").Value);
            Assert.Equal("C2V", input.Element("activationAttribute").Element("attributeName").Value);
            Assert.Equal("true", input.Element("ignorePendingUpdate").Value);
        }

        /// <summary>
        /// The version is read with a dot whatever the culture.
        /// </summary>
        [Fact]
        public void ServiceAnswersAreRead()
        {
            var culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Assert.Equal("<v2c/>", "<r><activationOutput><activationString>&lt;v2c/&gt;</activationString></activationOutput></r>"
                    .ParseVendorToCustomerResponseData());
                Assert.Equal(RegistrationRequiringLevel.Desired, "<r><regRequired>2</regRequired></r>".ParseRegistrationRequiringLevel());
                Assert.Equal("a@b.c", XElement.Parse("<r><customerEmail/></r>"
                    .AddCustomerEmailToProductKeyInformationData("a@b.c")).Element("customerEmail").Value);
                Assert.Equal(7.51, "<hasp_info><hasp><version>7.51</version></hasp></hasp_info>".ParseHaspVersion());
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Theory]
        [InlineData(0)]
        [InlineData(1)]
        [InlineData(2)]
        [InlineData(3)]
        public void ServiceAnswerWithoutItsNodeThrowsArgumentException(int parserIndex)
        {
            Func<string, object>[] parsers =
            {
                x => x.ParseVendorToCustomerResponseData(),
                x => x.ParseRegistrationRequiringLevel(),
                x => x.AddCustomerEmailToProductKeyInformationData("a@b.c"),
                x => x.ParseHaspVersion(),
            };

            Assert.Throws<ArgumentException>(() => parsers[parserIndex]("<r><activationOutput/><hasp/></r>"));
        }
    }
}
