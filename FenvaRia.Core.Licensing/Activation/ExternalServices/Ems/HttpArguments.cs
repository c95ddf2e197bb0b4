/*
 * Defines the immutable bundle of relative URL, body text, cookie container and content type that
 * HttpCommunicator needs for a POST or PUT. It also defines the content-type choices that map to
 * header values.
 */
using System.Net;

namespace FenvaRia.Core.Licensing.Activation.ExternalServices.Ems
{
    /// <summary>
    /// HttpCommunicator.GetContentType maps these to text/xml, application/x-www-form-urlencoded
    /// and application/xml. A new member needs a case there, or it throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    public enum HttpContentType
    {
        Xml,
        Application,
        ApplicationXml
    }

    public class HttpArguments
    {
        private readonly string mUrl;
        private readonly string mData;
        private readonly HttpContentType mHttpContentType;
        private readonly CookieContainer mCookieContainer;

        /// <summary>
        /// Url is relative, because HttpCommunicator prepends its base address.
        /// </summary>
        public HttpArguments(string url, string data, CookieContainer cookieContainer, HttpContentType httpContentType)
        {
            mUrl = url;
            mData = data;
            mCookieContainer = cookieContainer;
            mHttpContentType = httpContentType;
        }

        public string Url
        {
            get { return mUrl; }
        }

        public string Data
        {
            get { return mData; }
        }

        public HttpContentType HttpContentType
        {
            get { return mHttpContentType; }
        }

        public CookieContainer CookieContainer
        {
            get { return mCookieContainer; }
        }
    }
}
