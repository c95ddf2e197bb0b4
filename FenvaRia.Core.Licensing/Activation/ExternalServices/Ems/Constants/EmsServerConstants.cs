/*
 * Relative paths of the EMS web services, kept as constants; each *Template entry holds a {0} slot
 * that must be filled, as with string.Format, before the path is requested.
 */
namespace FenvaRia.Core.Licensing.Activation.ExternalServices.Ems.Constants
{
    public static class EmsServerConstants
    {
        public const string ProductKeyLogin = "ws/loginByProductKey.ws";
        public const string Logout = "ws/logout.ws";

        public const string GetInformationForProductKeyTemplate = "ws/productKey/{0}.ws";
        public const string ActivationProductKeyTemplate = "ws/productKey/{0}/activation.ws";

        public const string AddContactToCustomerTemplate = "ws/customer/{0}/contact.ws";
        public const string CreateNewCustomer = "ws/customer.ws";
    }
}
