using System.Configuration;

namespace FenvaRia.Core.Licensing.Common.Configuration
{
    /// <summary>
    /// The licensing configuration section, for example
    /// &lt;licensing licensingActivationHost="host" licensingActivationPort="443" /&gt;.
    /// </summary>
    public sealed class LicensingConfigurationSection : ConfigurationSection
    {
        private const string mHostName = "licensingActivationHost";
        private const string mPortName = "licensingActivationPort";

        /// <summary>
        /// Host of the activation service; empty when not set.
        /// </summary>
        [ConfigurationProperty(mHostName)]
        public string LicensingActivationHost
        {
            get { return (string)this[mHostName]; }
            set { this[mHostName] = value; }
        }

        /// <summary>
        /// Port of the activation service; null when not set.
        /// </summary>
        [ConfigurationProperty(mPortName)]
        public int? LicensingActivationPort
        {
            get { return (int?)this[mPortName]; }
            set { this[mPortName] = value; }
        }
    }
}
