#region

using FenvaRia.Licensing.Common.PubSub;
using FenvaRia.Licensing.Wizard.Helper.Message;
#endregion

namespace FenvaRia.Licensing.Wizard.Helper.Handler
{
    /// <summary>
    ///     Provides the messages to trigger the controls related to the LicenseInformation.
    /// </summary>
    public class LicenseInformationRefresher : IHandle<LicenseInformationRefreshingMessage>
    {
        private readonly ILicenseInformationCollector mLicenseInformationCollector;

        /// <summary>
        ///     Instantiations only from Messagebroker.
        /// </summary>
        /// <param name="licenseInformationCollector"></param>
        public LicenseInformationRefresher(ILicenseInformationCollector licenseInformationCollector)
        {
            mLicenseInformationCollector = licenseInformationCollector;
        }

        /// <summary>
        ///     Provides the triggering of updating the <see cref="LicenseInformationLoaded" />.
        /// </summary>
        /// <param name="message"></param>
        public void Handle(LicenseInformationRefreshingMessage message)
        {
            // This handler does not publish LicenseInformationLoaded itself; the updated data
            // reaches the subscribed list view model only through the collector.
            mLicenseInformationCollector.Start();
        }
    }
}
