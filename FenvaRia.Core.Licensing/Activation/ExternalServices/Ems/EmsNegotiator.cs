/*
 * Carries out product-key operations against EMS by logging in with the key through IEmsServer,
 * using the returned session and disposing it. Each public method opens its own session, so calls
 * share nothing but the injected server. Lookups parse the session's ProductKeyInformationFile,
 * and registration checks for an existing customer before creating one.
 */
using System.Collections.Generic;
using System.Linq;
using FenvaRia.Core.Licensing.Activation.ExternalServices.Ems.EmsFiles;
using FenvaRia.Core.Licensing.Activation.Models.ProductKey;
using FenvaRia.Core.Licensing.Resources;

namespace FenvaRia.Core.Licensing.Activation.ExternalServices.Ems
{
    public class EmsNegotiator : IEmsNegotiator
    {
        private readonly IEmsServer mEmsServer;

        public EmsNegotiator(IEmsServer emsServer)
        {
            mEmsServer = emsServer;
        }

        /// <summary>
        /// The session is disposed before parsing, which only reads response text the file already
        /// holds. The result is null when the response is not a productKey document, and an
        /// EmsException from the login propagates.
        /// </summary>
        public ProductKeyInformation GetProductKeyInformation(string productKey)
        {
            ProductKeyInformationFile productKeyInformation;
            using (var emsSession = mEmsServer.Login(productKey))
            {
                productKeyInformation = emsSession.GetInformation();
            }
            return productKeyInformation.GetProductKeyInformation();
        }

        /// <summary>
        /// Keys are processed one at a time. An EmsException for a key records that key as invalid
        /// with an adapted message and the loop continues, while any other exception ends the whole
        /// call. The out parameter is assigned only after the loop finishes.
        /// </summary>
        public IEnumerable<ProductKeyInformation> GetMultipleProductKeysInformations(IEnumerable<string> productKeys, out IEnumerable<InvalidKeyDescription> invalidKeys)
        {
            var productKeyInformations = new List<ProductKeyInformation>();
            var invalidKeyDescriptions = new List<InvalidKeyDescription>();

            foreach (var productKey in productKeys)
            {
                try
                {
                    using (var emsSession = mEmsServer.Login(productKey))
                    {
                        productKeyInformations.Add(emsSession.GetInformation().GetProductKeyInformation());
                    }
                }
                catch (EmsException ex)
                {
                    invalidKeyDescriptions.Add(new InvalidKeyDescription(productKey, AdaptExceptionMessage(ex.Message)));
                }
            }
            invalidKeys = invalidKeyDescriptions;
            return productKeyInformations;
        }

        /// <summary>
        /// The comparison ignores case through ToUpperInvariant, so a server message equal to
        /// SpecifyValidProductKey in any casing becomes the InvalidKey resource text. Other
        /// messages pass through unchanged.
        /// </summary>
        private string AdaptExceptionMessage(string exceptionMessage)
        {
            if (exceptionMessage.ToUpperInvariant().Equals(StringResources.SpecifyValidProductKey.ToUpperInvariant()))
            {
                return StringResources.InvalidKey;
            }
            return exceptionMessage;
        }

        public string ActivateProductKey(string productKey, string fingerprint)
        {
            using (IEmsSession emsSession = mEmsServer.Login(productKey))
            {
                return emsSession.Activate(fingerprint);
            }
        }

        /// <summary>
        /// Acts only when the key has no customer id yet. If creating the customer fails because
        /// the e-mail address already exists, the key's information is updated with that address
        /// instead. The check is a substring match on the server's error body, which
        /// HttpCommunicator puts into the EmsException message; any other failure is rethrown.
        /// </summary>
        public void RegisterProductKey(string productKey, string firstName, string lastName, string emailAddress)
        {
            using (IEmsSession emsSession = mEmsServer.Login(productKey))
            {
                if (string.IsNullOrEmpty(emsSession.GetInformation().GetCustomerId()))
                {
                    try
                    {
                        emsSession.CreateCustomer(firstName, lastName, emailAddress);
                    }
                    catch (EmsException exception)
                    {
                        if (exception.Message.Contains("The e-mail address already exists"))
                        {
                            emsSession.UpdateProductKeyInformation(productKey, emailAddress);
                        }
                        else
                        {
                            throw;
                        }
                    }
                }
            }
        }
    }
}
