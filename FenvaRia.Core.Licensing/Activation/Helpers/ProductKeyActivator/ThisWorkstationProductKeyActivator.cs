/*
 * Activator for the workstation the code runs on. The fingerprint is read live from the local
 * license manager through IHaspNegotiator, and UpdateHasp writes a received vendor-to-customer
 * license back to that manager. Activation and registration come unchanged from the
 * ProductKeyActivator base.
 */
using FenvaRia.Core.Licensing.Activation.ExternalServices.Ems;
using FenvaRia.Core.Licensing.Activation.ExternalServices.Hasp;
using FenvaRia.Core.Licensing.Activation.ExternalServices.Hasp.HaspFiles;
using FenvaRia.Core.Licensing.Activation.Helpers.Logging;
using FenvaRia.Core.Licensing.Activation.Models.License;
using FenvaRia.Core.Licensing.Activation.Models.ProductKey;
using FenvaRia.Core.Licensing.Extensions;

namespace FenvaRia.Core.Licensing.Activation.Helpers.ProductKeyActivator
{
    public class ThisWorkstationProductKeyActivator : ProductKeyActivator, IThisWorkstationProductKeyActivator
    {
        private readonly IHaspNegotiator mHaspNegotiator;
        private readonly ILog mLogger = new Log(typeof(ThisWorkstationProductKeyActivator));

        public ThisWorkstationProductKeyActivator(IHaspNegotiator haspNegotiator, IEmsNegotiator emsNegotiator)
            : base(emsNegotiator, new Log(typeof(ThisWorkstationProductKeyActivator)))
        {
            mHaspNegotiator = haspNegotiator;
        }

        public override string GetFingerprint()
        {
            // Each call queries the license manager again and nothing is cached; a HaspException
            // from an unreachable service propagates.
            string fingerprint = mHaspNegotiator.GetFingerprintHaspFile().XmlData;

            mLogger.Diagnostic("ThisWorkstationProductKeyActivator::GetFingerprint.GetFingerprintHaspFile => " + fingerprint);
            return fingerprint;
        }

        public void UpdateHasp(string productKey, string containerData)
        {
            try
            {
                Logger.Info("Update " + productKey);
                // containerData is treated as vendor-to-customer XML and applied unchanged.
                // Failures are logged with the key and rethrown with their stack trace intact.
                mHaspNegotiator.UpdateLicense(new VendorToCustomerHaspFile(containerData));
                Logger.Info(productKey + " updated");
            }
            catch (HaspException exception)
            {
                Logger.Error(exception.Message + " (" + productKey + ")");
                throw;
            }
        }
    }
}
