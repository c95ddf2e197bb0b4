/*
 * Sends a hardware key's update request (C2V) to a remote activation service and applies the
 * returned licence update (V2C) to the key. The constructor takes the host and port from the
 * licensing configuration section. Activate uses a C2V it is given, or reads one from the key with
 * GetC2V, escapes it into a SOAP envelope and posts it over HTTPS through CreateRequest. It then
 * extracts the V2C with GetV2CFromResponse and passes it to UpdateHasp. Every HASP status is
 * passed to ExceptionChecking.CheckHaspStatus.
 */
using System;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Xml;
using FenvaRia.Core.Licensing.Common.Configuration;
using FenvaRia.Core.Licensing.Common.Helpers;
using FenvaRia.Core.Licensing.Properties;

namespace FenvaRia.Core.Licensing.Common.Services
{
    public sealed class ActivationService : IActivationService
    {
        private const string LICENSING_CONFIG_SECTION = "licensing";
        
        /// <summary>
        /// Used when the configuration section is missing or names no host; GetC2V also puts it in
        /// its query as the licence manager hostname.
        /// </summary>
        private const string DEFAULT_ACTIVATION_HOST = "localhost";
        private const int DEFAULT_ACTIVATION_PORT = 443;

        public ActivationService()
        {
            var configSection = ConfigurationManager.GetSection(LICENSING_CONFIG_SECTION) as LicensingConfigurationSection;

            // An empty or missing host setting falls back to the default, so Hostname is never
            // null or empty straight after construction.
            this.Hostname = ((configSection != null) && (!string.IsNullOrEmpty(configSection.LicensingActivationHost) )) ? configSection.LicensingActivationHost : DEFAULT_ACTIVATION_HOST;
            // The default port is used when the section is missing or yields no port value.
            this.Port = configSection?.LicensingActivationPort ?? DEFAULT_ACTIVATION_PORT;
        }

        /// <summary>
        /// CreateRequest reads Hostname and Port on every call, so a change made after construction
        /// takes effect on the next Activate.
        /// </summary>
        public string Hostname { get; set; }

        public int Port { get; set; }

        /// <summary>
        /// Accepts the server certificate only when the TLS handshake reported no policy errors,
        /// such as a name mismatch or an untrusted chain.
        /// </summary>
        private static bool ValidateRemoteCertificate(
            object sender,
            X509Certificate certificate,
            X509Chain chain,
            SslPolicyErrors policyErrors)
        {
            return policyErrors == SslPolicyErrors.None;
        }

        /// <summary>
        /// The C2V is read from the attached key before any network traffic, so a failing GetInfo
        /// status is raised before anything is sent.
        /// </summary>
        public void Activate(string productKey)
        {
            Activate(productKey, GetC2V());
        }

        public void Activate(string productKey, string c2v)
        {
            // {0} takes the product key as given and {1} takes the escaped C2V text.
            const string CommandFormatString = "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body><Activate xmlns=\"http://tempuri.org/\"><ProductKey>{0}</ProductKey><C2V>{1}</C2V>     </Activate></soap:Body></soap:Envelope>";

            var request = CreateRequest();

            // The callback is registered on the process-wide ServicePointManager before the
            // request stream is opened, because the TLS handshake happens then.
            ServicePointManager.ServerCertificateValidationCallback += ValidateRemoteCertificate;

            using (var sw = new StreamWriter(request.GetRequestStream()))
            {
                // escaping the C2V XML for embedding in the SOAP body
                c2v = c2v.Replace("<", "&lt;");
                c2v = c2v.Replace(">", "&gt;");
                // Line breaks become character references so that the server's XML parser keeps
                // them as they are instead of normalising them.
                c2v = c2v.Replace("\r", "&#xD;");
                c2v = c2v.Replace("\n", "&#xA;");

                var command = string.Format(CultureInfo.InvariantCulture, CommandFormatString, productKey, c2v);
                sw.Write(command);
            }


            // GetResponse throws a WebException on an HTTP error status, so only a successful
            // reply reaches V2C extraction.
            using (var sr = new StreamReader(request.GetResponse().GetResponseStream()))
            {
                var v2c = GetV2CFromResponse(sr.ReadToEnd());

                UpdateHasp(v2c);
            }
        }

        public void UpdateHasp(string v2c)
        {
            var updateResult = string.Empty;
            ExceptionChecking.CheckHaspStatus(HaspWrapper.Update(v2c, ref updateResult), "Update");
        }

        public string GetC2V()
        {
            var c2v = string.Empty;

            // The scope limits the query to the licence manager on localhost, whatever the
            // Hostname property is set to.
            var infoQuery = string.Format(CultureInfo.CurrentCulture, "<?xml version=\"1.0\" encoding=\"UTF-8\" ?>" +
                                                                            "<haspscope>" +
                                                                            "    <license_manager hostname=\"{0}\" />" + "</haspscope>",
                                                                            DEFAULT_ACTIVATION_HOST);

            ExceptionChecking.CheckHaspStatus(
                HaspWrapper.GetInfo(infoQuery, HaspWrapper.UpdateInfo, "VENDOR_CODE_PLACEHOLDER", ref c2v),
                 "GetInfo");

            return c2v;
        }

        /// <summary>
        /// InnerText joins all text under the SOAP Body, and the parser has already unescaped the
        /// V2C XML embedded there.
        /// </summary>
        private static string GetV2CFromResponse(string httpResponseString)
        {
            var doc = new XmlDocument();
            doc.LoadXml(httpResponseString);
            var manager = new XmlNamespaceManager(new NameTable());
            manager.AddNamespace("soap", "http://schemas.xmlsoap.org/soap/envelope/");
            var node = doc.SelectSingleNode("/soap:Envelope/soap:Body", manager);
            if (node != null)
            {
                var v2c = node.InnerText;

                // Any text before the first '<' is dropped. A body with no '<' at all is reported
                // as an invalid product key.
                var startIndex = v2c.IndexOf("<", StringComparison.InvariantCulture);
                if (startIndex >= 0)
                {
                    var substring = v2c.Substring(startIndex);

                    // Text after the closing hasp_info tag is cut off:
                    // 'X<hasp_info>a</hasp_info>tail' gives '<hasp_info>a</hasp_info>'. If the tag
                    // is missing or ends the string, the substring is returned unchanged.
                    var endIndex = substring.IndexOf("</hasp_info>", StringComparison.InvariantCulture);
                    if (endIndex >= 0 && substring.Length - (endIndex + "</hasp_info>".Length) > 0)
                    {
                        substring = substring.Substring(0, endIndex + "</hasp_info>".Length);
                    }

                    return substring;
                }

                throw new LicensingException(Properties.Resources.ActivationService_GetV2CFromResponse_Invalid_product_key_);
            }

            // A reply without the SOAP Envelope/Body path is reported as a malformed server
            // response.
            throw new LicensingException(Properties.Resources.ActivationService_GetV2CFromResponse_Server_response_has_invalid_format);
        }

        private HttpWebRequest CreateRequest()
        {
            // Targets the HASPClient path on the current Hostname and Port over HTTPS.
            var request =
                (HttpWebRequest)WebRequest.Create(String.Format(CultureInfo.CurrentCulture, "https://{0}:{1}/HASPClient", Hostname, Port));

            request.Headers.Add(
                "SOAPAction", "\"http://www.aladdin.com/webservices/hasp/HaspActivation/Activate");

            request.ContentType = "text/xml;charset=\"utf-8\"";
            request.Accept = "text/xml";
            request.Method = "POST";
            return request;
        }
    }
}
