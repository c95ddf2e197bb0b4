/*
 * HTTP verbs used toward the server, each returning a string; Get shares cookies through a
 * CookieContainer passed in.
 */
using System.Net;

namespace FenvaRia.Core.Licensing.Activation.ExternalServices.Ems
{
    public interface IHttpCommunicator
    {
        string Post(HttpArguments httpArguments);
    
        string Get(string getUrl, CookieContainer cookieContainer);

        string Put(HttpArguments arguments);
    }
}
