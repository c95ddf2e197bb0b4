/*
 * Sends HTTP requests to the EMS service and returns each response body as a string. Every call
 * builds an HttpWebRequest from the base address plus a relative URL, writes a UTF-8 body for POST
 * and PUT, then reads the response. Connection failures and error responses become EmsException.
 * Cookies live in the caller's CookieContainer, so requests that share one container share its
 * cookies.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using FenvaRia.Core.Licensing.Activation.Helpers.Logging;

namespace FenvaRia.Core.Licensing.Activation.ExternalServices.Ems
{
    public class HttpCommunicator : IHttpCommunicator
    {
        private const string mApplicationContentType = "application/x-www-form-urlencoded";
        private const string mXmlContentType = "text/xml";
        private const string mApplicationXmlContentType = "application/xml";
        private const string mPostMethod = "POST";
        private const string mGetMethod = "GET";
        private const string mPutMethod = "PUT";

        /// <summary>
        /// It is joined to each relative URL by plain concatenation, so it must end with the
        /// separator the URLs lack, such as a slash before "ws/loginByProductKey.ws".
        /// </summary>
        private readonly string mBaseAddress;

        private const string mThereIsNoInternetConnectionToTheEmsService =
            "There is no internet connection to the EMS service.";
        private readonly ILog mLogger = new Log(typeof(HttpCommunicator));

        readonly Encoding mEncoding = Encoding.UTF8;

        public HttpCommunicator(string baseAddress)
        {
            mBaseAddress = baseAddress;
        }

        /// <summary>
        /// ContentLength is the byte count after UTF-8 encoding, not the character count:
        /// "productKey=é" is 12 characters but 13 bytes. Only the byte count is logged, never the
        /// body. Exceptions are logged and rethrown with throw; so their stack trace is kept.
        /// </summary>
        public string Post(HttpArguments httpArguments)
        {
            byte[] postDataAsByte = mEncoding.GetBytes(httpArguments.Data);

            WebRequest request = CreateRequest(httpArguments.Url, mPostMethod, postDataAsByte.Length,
                GetContentType(httpArguments.HttpContentType), httpArguments.CookieContainer);
            WritePostDataToRequestStream(request, postDataAsByte);

            mLogger.Diagnostic("Post.Uri(" + request.RequestUri + ")" + Environment.NewLine + "Post.Data(" + postDataAsByte.Length + " bytes)");
            try
            {
                string result = GetResponseData(request);
                mLogger.Diagnostic("Post.Response(" + result + ")");
                return result;
            }
            catch (Exception ex)
            {
                mLogger.Diagnostic("Post.Exception(" + ex.Message + ")");
                throw;
            }

        }

        /// <summary>
        /// Follows the same steps as Post but writes no diagnostic log.
        /// </summary>
        public string Put(HttpArguments arguments)
        {
            byte[] postDataAsByte = mEncoding.GetBytes(arguments.Data);

            WebRequest request = CreateRequest(arguments.Url, mPutMethod, postDataAsByte.Length,
                GetContentType(arguments.HttpContentType), arguments.CookieContainer);
            WritePostDataToRequestStream(request, postDataAsByte);

            return GetResponseData(request);
        }

        private string GetContentType(HttpContentType httpContentType)
        {
            switch (httpContentType)
            {
                case HttpContentType.Xml:
                    return mXmlContentType;
                case HttpContentType.Application:
                    return mApplicationContentType;
                case HttpContentType.ApplicationXml:
                    return mApplicationXmlContentType;
                default:
                    throw new ArgumentOutOfRangeException("httpContentType");
            }
        }

        /// <summary>
        /// Sends no body, so the content length is 0 and no request stream is opened.
        /// </summary>
        public string Get(string getUrl, CookieContainer cookieContainer)
        {
            var request = CreateRequest(getUrl, mGetMethod, 0, mApplicationContentType, cookieContainer);
            return GetResponseData(request);
        }

        /// <summary>
        /// HttpWebRequest throws WebException both for error status codes and for connection
        /// failures. The server's error body is then read from ex.Response and becomes the
        /// EmsException message, which is how callers can match on service error texts. When there
        /// is no response at all, the message is null.
        /// </summary>
        private string GetResponseData(WebRequest request)
        {
            try
            {
                var response = (HttpWebResponse)request.GetResponse();
                var result = ReadDataFromResponseStream(response);
                response.Close();
                return result;
            }
            catch (WebException ex)
            {
                string responseData = ReadDataFromResponseStream(ex.Response);
                mLogger.Error(ex.Message + "-" + responseData);
                throw new EmsException(responseData, ex);
            }
        }

        /// <summary>
        /// Returns null for a null response; otherwise it reads the whole body as UTF-8.
        /// </summary>
        private string ReadDataFromResponseStream(WebResponse response)
        {
            if (response == null)
            {
                return null;
            }
            var sr = new StreamReader(response.GetResponseStream(), mEncoding);
            var result = sr.ReadToEnd();
            sr.Close();
            return result;
        }

        /// <summary>
        /// Opening the request stream is where the connection is made, so a WebException here is
        /// reported as having no internet connection. ContentLength is already set by this point,
        /// and exactly that many bytes are written before the stream is closed.
        /// </summary>
        private void WritePostDataToRequestStream(WebRequest request, byte[] postDataAsByte)
        {
            try
            {
                Stream newStream = request.GetRequestStream();
                newStream.Write(postDataAsByte, 0, postDataAsByte.Length);
                newStream.Close();
            }
            catch (WebException ex)
            {
                mLogger.Error(ex.Message);
                throw new EmsException(mThereIsNoInternetConnectionToTheEmsService, ex);
            }
        }

        /// <summary>
        /// All headers are set here, before any stream is opened, because HttpWebRequest rejects
        /// header changes once the request has started.
        /// </summary>
        private HttpWebRequest CreateRequest(string url, string method, int contentLength, string contentType, CookieContainer cookieContainer)
        {
            var request = (HttpWebRequest)WebRequest.Create(mBaseAddress + url);
            request.Method = method;
            request.ContentLength = contentLength;
            request.ContentType = contentType;
            request.CookieContainer = cookieContainer;
            return request;
        }
    }
}
