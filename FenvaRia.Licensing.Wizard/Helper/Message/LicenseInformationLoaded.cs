#region

using System.Collections.Generic;
using FenvaRia.Core.Licensing.Activation.Models.License;
using FenvaRia.Licensing.Common.PubSub;
#endregion

namespace FenvaRia.Licensing.Wizard.Helper.Message
{
    /// <summary>
    ///     Provides a messaage to sent to the subscriber. It means, that the LicenseInformation is loaded.
    /// </summary>
    public sealed class LicenseInformationLoaded
    {
        /// <summary>
        /// The sequence is stored as given and is not copied, so a lazy enumerable is evaluated
        /// again by each reader.
        /// </summary>
        private readonly IEnumerable<ILicenseInformation> mLicenseInformation;

        /// <summary>
        ///     /// Will be instantiated by messagebroker. It means:
        ///     Do not instantitate it explicite.
        /// </summary>
        /// <param name="licenseInformation"></param>
        public LicenseInformationLoaded(IEnumerable<ILicenseInformation> licenseInformation)
        {
            mLicenseInformation = licenseInformation;
        }

        public IEnumerable<ILicenseInformation> LicenseInformation
        {
            get => mLicenseInformation;
        }
    }
}
