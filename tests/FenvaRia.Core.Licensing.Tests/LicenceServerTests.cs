using System;
using System.Collections.Generic;
using System.Linq;
using FenvaRia.Core.Licensing.Activation.ExternalServices;
using FenvaRia.Core.Licensing.Activation.ExternalServices.Ems;
using FenvaRia.Core.Licensing.Activation.Helpers.ProductKeyActivator;
using FenvaRia.Core.Licensing.Activation.Models.ProductKey;
using FenvaRia.Core.Licensing.Common;
using FenvaRia.Core.Licensing.Common.Services;
using Xunit;

namespace FenvaRia.Core.Licensing.Tests
{
    /// <summary>
    /// The core's calls to the entitlement and activation services,
    /// reached through stubs/LicenceServer, which refuses everything. The addresses come from the
    /// environment that run-tests.sh sets.
    /// </summary>
    public class LicenceServerTests
    {
        /// <summary>
        /// The body of the stand-in's entitlement refusals.
        /// </summary>
        private const string mRefusal = "The licence server stand-in refuses every request.";

        /// <summary>
        /// One of the stand-in's addresses, from the environment.
        /// </summary>
        private static string Address(string name)
        {
            // Reading the environment variable directly lets each test fail on its own with a
            // clear message rather than with a connection error.
            string value = Environment.GetEnvironmentVariable(name);
            Assert.False(string.IsNullOrEmpty(value), name + " is not set: run the tests with ./run-tests.sh");
            return value;
        }

        /// <summary>
        /// The negotiator as the wizard joins it.
        /// </summary>
        private static EmsNegotiator CreateNegotiator()
        {
            // The stack is built from the HTTP communicator up through EmsServer to the
            // negotiator.
            return new EmsNegotiator(new EmsServer(new HttpCommunicator(Address("LICENCE_SERVER_EMS_URL"))));
        }

        [Fact]
        public void ProductKeyLookupRaisesTheRefusal()
        {
            // A single-key lookup passes the server's refusal body through unchanged as the
            // exception message.
            EmsException exception = Assert.Throws<EmsException>(() => CreateNegotiator().GetProductKeyInformation("KEY-1"));

            Assert.Equal(mRefusal, exception.Message);
        }

        /// <summary>
        /// For several keys, refusals are collected rather than thrown, and each key's description
        /// holds the reason.
        /// </summary>
        [Fact]
        public void MultipleKeyLookupReturnsOneInvalidKeyWithTheReasonPerKey()
        {
            IEnumerable<InvalidKeyDescription> invalidKeys;
            IEnumerable<ProductKeyInformation> informations =
                CreateNegotiator().GetMultipleProductKeysInformations(new[] { "KEY-1", "KEY-2" }, out invalidKeys);

            // Every key was refused, so no information is returned.
            Assert.Empty(informations);
            // The invalid descriptions keep the keys in the order they were requested.
            Assert.Equal(new[] { "KEY-1", "KEY-2" }, invalidKeys.Select(description => description.InvalidKey));
            Assert.All(invalidKeys, description => Assert.Equal(mRefusal, description.ProblemDescription));
        }

        [Fact]
        public void ActivationServiceReportsAnInvalidProductKey()
        {
            // The host and port come from separate variables, and the port is parsed as an
            // integer, so a non-numeric value fails here.
            var service = new ActivationService
            {
                Hostname = Address("LICENCE_SERVER_ACTIVATION_HOST"),
                Port = int.Parse(Address("LICENCE_SERVER_ACTIVATION_PORT"))
            };

            LicensingException exception = Assert.Throws<LicensingException>(() => service.Activate("KEY-1", "<hasp_info/>"));

            // The refusal surfaces as the invalid product key message from the resources, not as
            // the server's own body.
            Assert.Equal(Properties.Resources.ActivationService_GetV2CFromResponse_Invalid_product_key_, exception.Message);
        }
    }
}
