using System.Collections.Generic;
using System.Text.RegularExpressions;
using FenvaRia.Core.Licensing.Activation.ExternalServices.Hasp;

namespace FenvaRia.Core.Licensing.Tests
{
    /// <summary>
    /// Test double that plays the key runtime behind the IHaspCaller seam (the real HaspCaller
    /// needs the runtime, which is Windows only): it answers a fingerprint query, an update-info
    /// query for the container named in the scope, and any other query with the given text; with
    /// no text it fails as HaspCaller does when no licence manager answers. Updates are recorded.
    /// </summary>
    internal sealed class RuntimeDouble : IHaspCaller
    {
        public const string Fingerprint = "<hasp_info><fingerprint>F</fingerprint></hasp_info>";
        private readonly string mInfo;

        public RuntimeDouble(string info)
        {
            mInfo = info;
        }

        public List<string> Updates { get; } = new List<string>();

        public string GetInfo(string scope, string format, string vendor)
        {
            if (mInfo == null)
            {
                throw new HaspException("There is no connection to the local license service!");
            }
            if (format.Contains("host_fingerprint"))
            {
                return Fingerprint;
            }
            if (format.Contains("updateinfo"))
            {
                return $"<c2v id=\"{Regex.Match(scope, "hasp id=\"([^\"]*)\"").Groups[1].Value}\"/>";
            }
            return mInfo;
        }

        public string Update(string xml)
        {
            Updates.Add(xml);
            return string.Empty;
        }
    }
}
