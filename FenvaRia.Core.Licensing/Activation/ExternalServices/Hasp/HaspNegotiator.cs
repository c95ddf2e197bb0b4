/*
 * Builds the XML scope and format documents for each license-manager query, sends them through the
 * injected IHaspCaller and wraps the returned XML in typed file objects. Every query passes the
 * same VendorCode, and all but the customer-to-vendor request target the license manager on
 * localhost. Errors surface as the HaspException raised by the caller. Only IsHaspAvailable turns
 * that exception into a result; the other methods let it propagate.
 */
using FenvaRia.Core.Licensing.Activation.ExternalServices.Hasp.Constants;
using FenvaRia.Core.Licensing.Activation.ExternalServices.Hasp.HaspFiles;
using FenvaRia.Core.Licensing.Activation.Helpers.Converter;

namespace FenvaRia.Core.Licensing.Activation.ExternalServices.Hasp
{
    public class HaspNegotiator : IHaspNegotiator
    {
        private const string LocalMachineScope = "<?xml version=\"1.0\" encoding=\"UTF-8\" ?><haspscope><license_manager hostname=\"localhost\" /></haspscope>";
        private const string AvailableContainersQueryFormat = "<?xml version=\"1.0\" encoding=\"UTF-8\" ?><haspformat root=\"hasp_info\">    <feature>        <attribute name=\"id\" />        <attribute name=\"name\" />        <attribute name=\"locked\" />        <attribute name=\"expired\" />        <attribute name=\"disabled\" />        <attribute name=\"usable\" />        <element name=\"license\" />        <product>            <element name=\"id\"/>            <element name=\"name\"/>        </product>        <hasp>            <element name=\"id\" />             <element name=\"type\" />             <element name=\"disabled\" />             <element name=\"version\" />             <element name=\"updatecounter\" />             <element name=\"production_date\" />             <element name=\"detachable\" />             <element name=\"attached\" />             <element name=\"rehost\" />             <element name=\"key_model\" />             <element name=\"key_type\" />             <element name=\"fingerprint_change\" />        </hasp>    </feature></haspformat>";
        /// <summary>
        /// The {0} slot receives a key id, which limits the query to that one key; for example,
        /// haspId 123 yields &lt;hasp id="123" /&gt;.
        /// </summary>
        private const string CustomerToVendorScope = "<?xml version=\"1.0\" encoding=\"UTF-8\" ?><haspscope><hasp id=\"{0}\" /></haspscope>";
        private const string CustomerToVendorFormat = "<haspformat format=\"updateinfo\"/>";
        private const string FingerPrintFormat = "<haspformat format=\"host_fingerprint\"/>";
        private const string HaspIdFormat = "<?xml version=\"1.0\" encoding=\"UTF-8\" ?><haspformat root=\"haspscope\">\t<hasp>\t\t<attribute name=\"id\" />\t</hasp></haspformat>";
        private const string HaspVersionFormat = "<?xml version=\"1.0\" encoding=\"UTF-8\" ?><haspformat root=\"hasp_info\">\t<hasp>\t\t<element name=\"version\" />\t</hasp></haspformat>";
        private const string VendorCode = "<vendor-code-placeholder>";

        private readonly IHaspCaller mHaspCaller;

        public HaspNegotiator(IHaspCaller haspCaller)
        {
            mHaspCaller = haspCaller;
        }

        public IAvailableContainersHaspFile GetAvailableContainersHaspFile()
        {
            return new AvailableContainersHaspFile(mHaspCaller.GetInfo(LocalMachineScope, AvailableContainersQueryFormat, VendorCode), new TimeConverter());
        }

        public CustomerToVendorHaspFile GetCustomerToVendorHaspFile(string haspId)
        {
            return new CustomerToVendorHaspFile(mHaspCaller.GetInfo(string.Format(CustomerToVendorScope, haspId), CustomerToVendorFormat, VendorCode));
        }

        public FingerprintHaspFile GetFingerprintHaspFile()
        {
            return new FingerprintHaspFile(mHaspCaller.GetInfo(LocalMachineScope, FingerPrintFormat, VendorCode));
        }

        public void UpdateLicense(VendorToCustomerHaspFile file)
        {
            // The vendor-to-customer XML is passed through unchanged and the update's result
            // string is ignored, so success shows only as the absence of a HaspException.
            mHaspCaller.Update(file.XmlData);
        }

        public bool IsHaspAvailable()
        {
            try
            {
                // The returned key-id list is discarded because the call only probes the service.
                // Any status other than OK makes HaspCaller throw, which becomes false here;
                // exceptions of other types still propagate.
                mHaspCaller.GetInfo(LocalMachineScope, HaspIdFormat, VendorCode);
                return true;
            }
            catch (HaspException)
            {
                return false;
            }
        }

        public bool IsCurrentVersionSupported()
        {
            // The reply is XML rooted at hasp_info, and ParseHaspVersion reads its hasp/version
            // element with invariant culture before the numeric comparison. An unreachable service
            // throws here instead of returning false.
            string version = mHaspCaller.GetInfo(LocalMachineScope, HaspVersionFormat, VendorCode);
            return HaspVersion.SupportedSinceVersion <= version.ParseHaspVersion();
        }
    }
}
