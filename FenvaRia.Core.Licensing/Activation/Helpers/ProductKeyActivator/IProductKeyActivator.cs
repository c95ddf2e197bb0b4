/*
 * Product key steps: read a machine fingerprint, activate a key against container data returning a
 * string, and register the key to a named contact by email.
 */
namespace FenvaRia.Core.Licensing.Activation.Helpers.ProductKeyActivator
{
    public interface IProductKeyActivator
    {
        string GetFingerprint();

        string Activate(string productKey, string containerData);

        void Register(string productKey, string emailAddress, string firstName, string lastName);
    }
}
