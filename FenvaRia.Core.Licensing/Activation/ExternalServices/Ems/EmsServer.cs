/*
 * Logs in to EMS with a product key and returns a session bound to that login.
 */
using System.Net;
using FenvaRia.Core.Licensing.Activation.ExternalServices.Ems.EmsFiles;

namespace FenvaRia.Core.Licensing.Activation.ExternalServices.Ems
{
    public class EmsServer : IEmsServer
    {
        private const string mProductkeyParameterName = "productKey=";
        private readonly IHttpCommunicator mHttpCommunicator;

        public EmsServer(IHttpCommunicator httpCommunicator)
        {
            mHttpCommunicator = httpCommunicator;
        }

        /// <summary>
        /// Posts the form-encoded body "productKey=&lt;key&gt;" to ws/loginByProductKey.ws with a
        /// new CookieContainer, which collects any cookies the response sets. That same container
        /// is handed to the EmsSession together with the registration level parsed from the
        /// response. A failed login throws EmsException from the communicator.
        /// </summary>
        public IEmsSession Login(string productKey)
        {
            string loginProductKeyData = mProductkeyParameterName + productKey;
            var cookieContainer = new CookieContainer();
            var postArguments = new HttpArguments("ws/loginByProductKey.ws", loginProductKeyData, cookieContainer, HttpContentType.Application);
            RegistrationRequiringLevel registrationRequiringLevel = mHttpCommunicator.Post(postArguments).ParseRegistrationRequiringLevel();
            return new EmsSession(productKey, cookieContainer, registrationRequiringLevel, mHttpCommunicator);
        }
    }
}
