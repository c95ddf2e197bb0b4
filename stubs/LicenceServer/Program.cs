/*
 * Stand-in for the two licence servers the core talks to, which cannot be had here: the
 * entitlement service (REST over HTTP, paths ws/...) and the activation web service (SOAP over
 * HTTPS, POST /HASPClient). A licence server is a licence check, so this stand-in always refuses:
 * every entitlement request gets an error status with a refusal text as body, and every
 * activation request gets a SOAP envelope whose Body holds text only, which ActivationService
 * reports as an invalid product key. It grants nothing: no key, no activation, no registration.
 *
 * Usage: LicenceServer <entitlement HTTP port> <activation HTTPS port> <certificate PEM path>
 * Both ports listen on 127.0.0.1 only. At start it makes a self-signed certificate for localhost
 * for the HTTPS port and, once both ports listen, writes it as PEM to the given path, so a test
 * run can wait for that file and then trust the certificate (SSL_CERT_FILE).
 */
using System;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Hosting;

namespace LicenceServer
{
    /// <summary>
    /// The always-refusing licence server stand-in.
    /// </summary>
    public static class Program
    {
        private const string mEntitlementRefusal = "The licence server stand-in refuses every request.";

        private const string mActivationRefusal =
            "<?xml version=\"1.0\" encoding=\"utf-8\"?>" +
            "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\">" +
            "<soap:Body>The licence server stand-in activates no product key.</soap:Body>" +
            "</soap:Envelope>";

        /// <summary>
        /// Starts both services and runs until stopped.
        /// </summary>
        public static async Task<int> Main(string[] args)
        {
            if (args.Length != 3)
            {
                Console.Error.WriteLine("Usage: LicenceServer <entitlement HTTP port> <activation HTTPS port> <certificate PEM path>");
                return 2;
            }
            int entitlementPort = int.Parse(args[0]);
            int activationPort = int.Parse(args[1]);
            string pemPath = args[2];

            X509Certificate2 certificate = CreateCertificate();

            WebApplicationBuilder builder = WebApplication.CreateSlimBuilder();
            builder.WebHost.ConfigureKestrel(options =>
            {
                options.Listen(IPAddress.Loopback, entitlementPort);
                options.Listen(IPAddress.Loopback, activationPort, listen => listen.UseHttps(certificate));
            });
            WebApplication app = builder.Build();

            app.Run(context => Answer(context, activationPort));

            await app.StartAsync();

            // Written only once both ports listen, through a temporary file so that a reader never
            // sees half a certificate.
            string temporaryPath = pemPath + ".tmp";
            File.WriteAllText(temporaryPath, certificate.ExportCertificatePem() + "\n");
            File.Move(temporaryPath, pemPath, true);
            Console.WriteLine($"Entitlement service: http://127.0.0.1:{entitlementPort}/  Activation service: https://localhost:{activationPort}/HASPClient  Certificate: {pemPath}");

            await app.WaitForShutdownAsync();
            return 0;
        }

        /// <summary>
        /// Refuses a request: an activation request on the HTTPS port gets the text-only SOAP
        /// envelope, an entitlement request the error status with the refusal text.
        /// </summary>
        private static Task Answer(HttpContext context, int activationPort)
        {
            HttpRequest request = context.Request;
            if (context.Connection.LocalPort == activationPort)
            {
                if (HttpMethods.IsPost(request.Method) && request.Path.Equals("/HASPClient", StringComparison.OrdinalIgnoreCase))
                {
                    context.Response.ContentType = "text/xml; charset=utf-8";
                    return context.Response.WriteAsync(mActivationRefusal);
                }
            }
            else if (request.Path.StartsWithSegments("/ws"))
            {
                context.Response.StatusCode = StatusCodes.Status403Forbidden;
                context.Response.ContentType = "text/plain; charset=utf-8";
                return context.Response.WriteAsync(mEntitlementRefusal);
            }
            context.Response.StatusCode = StatusCodes.Status404NotFound;
            return Task.CompletedTask;
        }

        /// <summary>
        /// A self-signed server certificate for localhost (and 127.0.0.1), valid for a day.
        /// </summary>
        private static X509Certificate2 CreateCertificate()
        {
            using (RSA key = RSA.Create(2048))
            {
                var request = new CertificateRequest("CN=localhost", key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
                var names = new SubjectAlternativeNameBuilder();
                names.AddDnsName("localhost");
                names.AddIpAddress(IPAddress.Loopback);
                request.CertificateExtensions.Add(names.Build());
                request.CertificateExtensions.Add(new X509BasicConstraintsExtension(false, false, 0, true));
                request.CertificateExtensions.Add(new X509KeyUsageExtension(
                    X509KeyUsageFlags.DigitalSignature | X509KeyUsageFlags.KeyEncipherment, true));
                request.CertificateExtensions.Add(new X509EnhancedKeyUsageExtension(
                    new OidCollection { new Oid("1.3.6.1.5.5.7.3.1") }, false));
                DateTimeOffset now = DateTimeOffset.UtcNow;
                return request.CreateSelfSigned(now.AddMinutes(-5), now.AddDays(1));
            }
        }
    }
}
