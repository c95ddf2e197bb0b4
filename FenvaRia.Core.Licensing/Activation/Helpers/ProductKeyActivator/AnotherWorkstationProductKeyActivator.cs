/*
 * Activator for a license requested on behalf of another workstation. Instead of querying the
 * local license manager, it returns as the fingerprint the XmlData of the FingerprintHaspFile
 * inside the HaspFileContent given at construction. Activation and registration come unchanged
 * from the ProductKeyActivator base.
 */
using FenvaRia.Core.Licensing.Activation.ExternalServices.Ems;
using FenvaRia.Core.Licensing.Activation.Helpers.Converter;
using FenvaRia.Core.Licensing.Activation.Helpers.Logging;
using FenvaRia.Core.Licensing.Activation.Helpers.TransferFile;
using FenvaRia.Core.Licensing.Activation.Models.License;
using FenvaRia.Core.Licensing.Extensions;

namespace FenvaRia.Core.Licensing.Activation.Helpers.ProductKeyActivator
{
    public class AnotherWorkstationProductKeyActivator : ProductKeyActivator, IAnotherWorkstationProductKeyActivator
    {
        private readonly HaspFileContent mContent;
        /// <summary>
        /// Separate from the base Logger, though both carry the same type name; this one writes
        /// only the fingerprint diagnostic.
        /// </summary>
        private readonly ILog mLogger = new Log(typeof(AnotherWorkstationProductKeyActivator));

        public AnotherWorkstationProductKeyActivator(HaspFileContent content, IEmsNegotiator emsNegotiator)
            : base(emsNegotiator, new Log(typeof(AnotherWorkstationProductKeyActivator)))
        {
            mContent = content;
        }

        public override string GetFingerprint()
        {
            string fingerprint = mContent.FingerprintHaspFile.XmlData;

            mLogger.Diagnostic("AnotherWorkstationProductKeyActivator::GetFingerprint.FingerprintHaspFile => " + fingerprint);

            return fingerprint;
        }
    }
}
