/*
 * Wraps an already authenticated license service session and sends every request through the
 * injected HTTP communicator with the same cookie container, so the session cookie authorizes each
 * call. Reads and activation target the product key fixed at construction; customer and contact
 * creation use PUT, activation and key updates use POST. Disposing signs the session out, so no
 * request should be made after Dispose.
 */
using System;
using System.Net;
using FenvaRia.Core.Licensing.Activation.ExternalServices.Ems.EmsFiles;

namespace FenvaRia.Core.Licensing.Activation.ExternalServices.Ems
{
    /// <summary>
    /// Establishes a authorized session with the Ems API to allow subsequent calls to
    /// perform various operations authenticated against a customer.
    /// </summary>
    public class EmsSession : IEmsSession, IDisposable
    {
        /// <summary>
        /// Supplied by the caller and never replaced; the session cookie it holds is what
        /// authenticates every request and the logout.
        /// </summary>
        private readonly CookieContainer mCookieContainer;
        private readonly IHttpCommunicator mHttpCommunicator;
        private readonly string mProductKey;
        /// <summary>
        /// Only passed on to ProductKeyInformationFile when parsing product key details.
        /// </summary>
        private readonly RegistrationRequiringLevel mRegistrationRequiringLevel;
        /// <summary>
        /// Set only after a successful logout, so repeated Dispose calls sign out at most once.
        /// </summary>
        private bool mDisposed;

        /// <summary>
        /// Initializes a new object with information about the EMS session. The authorized
        /// session is already established at this point so no further steps are necessary for authentication.
        /// </summary>
        /// <param name="productKey">The product key since EMS keeps product keys by vendor and not customers</param>
        /// <param name="cookieContainer">The cookie container that holds the session cookie</param>
        public EmsSession(string productKey, CookieContainer cookieContainer,
            RegistrationRequiringLevel registrationRequiringLevel, IHttpCommunicator httpCommunicator)
        {
            this.mProductKey = productKey;
            this.mCookieContainer = cookieContainer;
            this.mHttpCommunicator = httpCommunicator;
            this.mRegistrationRequiringLevel = registrationRequiringLevel;
        }

        /// <summary>
        /// Provides all of the available information for a product key. In Ems
        /// this is context sensitive meaning that each customer has access to
        /// product key information (unless the product key isn't associated with the customer in which
        /// case an exception is thrown
        /// </summary>
        /// <returns>All information for a product key parsed from an Xml file</returns>
        public ProductKeyInformationFile GetInformation()
        {
            // Relative path built from the session's key, for example key ABC gives
            // ws/productKey/ABC.ws.
            var getUrl = $"ws/productKey/{mProductKey}.ws";
            // The raw GET response and the registration level are handed to
            // ProductKeyInformationFile, which does the parsing.
            return new ProductKeyInformationFile(mHttpCommunicator.Get(getUrl, mCookieContainer), mRegistrationRequiringLevel);
        }

        /// <summary>
        /// Obtains a new activation file that is uniquely associated against a specific fingerprint and the product key
        /// </summary>
        /// <param name="fingerprint">The fingerprint of the device</param>
        /// <returns>An activation file in string based format</returns>
        public string Activate(string fingerprint)
        {
            // The fingerprint is turned into an XML POST body; posting it under the session's
            // product key ties the activation to both.
            var httpParameters = new HttpArguments(
                $"ws/productKey/{mProductKey}/activation.ws", fingerprint.CreateFingerPrintPostData(), mCookieContainer,
                HttpContentType.Xml);

            // The response is reduced to the activation content by
            // ParseVendorToCustomerResponseData before being returned as a string.
            return mHttpCommunicator.Post(httpParameters).ParseVendorToCustomerResponseData();
        }

        /// <summary>
        /// Dispose of the object, which also forces a logout in order to invalidate the current authorized session
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose impl
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // If Logout throws, this flag stays false, so a later Dispose call tries the logout
            // again.
            if (!mDisposed)
            {
                if (disposing)
                {
                    // Logout is reached only through the explicit Dispose path, so the
                    // communicator and cookie container are used only there.
                    Logout(mCookieContainer);
                }

                mDisposed = true;
            }
        }

        private void Logout(CookieContainer cookieContainer)
        {
            // The logout POST has an empty body; the cookie in the container identifies which
            // session ends.
            var logoutArguments = new HttpArguments("ws/logout.ws", "", cookieContainer, HttpContentType.Application);
            mHttpCommunicator.Post(logoutArguments);
        }

        /// <summary>
        /// Allows the ability to create a new customer which will be tied to the license key and
        /// be populated with the name and email address
        /// </summary>
        /// <param name="firstName">The first name of the customer</param>
        /// <param name="lastName">The last name of the customer</param>
        /// <param name="emailAddress">The email address of the customer</param>
        public void CreateCustomer(string firstName, string lastName, string emailAddress)
        {
            var url = "ws/customer.ws";
            // The customer XML is built from the three values and sent with PUT to the customer
            // collection path.
            var payload = EmsCustomer.CreateCustomerPutData(firstName, lastName, emailAddress);
            var args = new HttpArguments(url, payload, mCookieContainer, HttpContentType.ApplicationXml);
            mHttpCommunicator.Put(args);
        }

        /// <summary>
        /// Given a specific customer Id this adds another contact to a customer. Contacts do not hold
        /// license keys but are people that work for the same customer (such as employees at a campground).
        /// </summary>
        /// <param name="customerId">The customer id.
        ///  The Id is dependent of a customer having many contacts.
        /// </param>
        /// <param name="firstName">The first name of the contact</param>
        /// <param name="lastName">The last name of the contact</param>
        /// <param name="emailAddress">The email address of the contact</param>
        public void AddContactToCustomer(string customerId, string firstName, string lastName, string emailAddress)
        {
            // The contact is created under the given customer id, so that id must already exist in
            // the service.
            var url = $"ws/customer/{customerId}/contact.ws";
            var payload = EmsCustomer.CreateContactPutData(firstName, lastName, emailAddress);
            var args = new HttpArguments(url, payload, mCookieContainer, HttpContentType.ApplicationXml);
            mHttpCommunicator.Put(args);
        }

        /// <summary>
        /// This is taking advantage of an Ems quirk which allows that when a fingerprint is actually associated with a customer
        /// that information is stored in the product key.  This means that effectively we can in fact have a populated email address
        /// for a fingerprint
        /// </summary>
        /// <param name="emailAddress">The email address to assign to the fingerprint (Ems Quirk)</param>
        public void UpdateProductKeyInformation(string productKey, string emailAddress)
        {
            // The current details for the session's key are fetched first, because the update
            // payload is built from that response.
            var getUrl = $"ws/productKey/{mProductKey}.ws";
            var response = mHttpCommunicator.Get(getUrl, mCookieContainer);

            // The target path uses the productKey argument, while the fetch above always uses the
            // session's key.
            var url = $"ws/productKey/{productKey}.ws";
            // The email is added to the fetched XML, so the POST body is derived from the
            // service's own current record.
            var payload = response.AddCustomerEmailToProductKeyInformationData(  emailAddress);
            var args = new HttpArguments(url, payload, mCookieContainer, HttpContentType.Xml);
            mHttpCommunicator.Post(args);
        }
    }
}
