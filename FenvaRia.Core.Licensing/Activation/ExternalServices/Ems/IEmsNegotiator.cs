/*
 * Declares the product-key operations performed against EMS: single and batch lookup, activation
 * with a fingerprint, and customer registration.
 */
using System.Collections.Generic;
using FenvaRia.Core.Licensing.Activation.Models.ProductKey;

namespace FenvaRia.Core.Licensing.Activation.ExternalServices.Ems
{
    public interface IEmsNegotiator
    {
        ProductKeyInformation GetProductKeyInformation(string productKey);
        /// <summary>
        /// Invalid keys come back through the out parameter instead of failing the whole batch.
        /// </summary>
        IEnumerable<ProductKeyInformation> GetMultipleProductKeysInformations(IEnumerable<string> productKeys, out IEnumerable<InvalidKeyDescription> invalidKeys);
        string ActivateProductKey(string productKey, string fingerprint);
        void RegisterProductKey(string productKey, string firstName, string lastName, string emailAddress);
    }
}
