/*
 * Queries the local license runtime through the injected HASP caller and packages the raw XML
 * answers as LicenseData. Collect makes the calls in a fixed order: first the containers list,
 * then one update info query for each distinct container id found in it, then the host
 * fingerprint. Each query passes a scope XML that chooses what to ask about, a format XML that
 * chooses what to return, and the same vendor code constant.
 */
using System.Linq;
using FenvaRia.Core.Licensing.Activation.ExternalServices.Hasp;
using FenvaRia.Core.Licensing.Activation.ExternalServices.Hasp.HaspFiles;
using FenvaRia.Core.Licensing.Activation.Helpers.Converter;
using FenvaRia.Core.Licensing.Activation.Models.License;


namespace FenvaRia.Core.Licensing.Activation.Helpers.TransferFile
{
    public class LicenseDataCollector : ILicenseDataCollector
    {
        private readonly IHaspCaller mHaspCaller;

        public LicenseDataCollector(IHaspCaller haspCaller)
        {
            mHaspCaller = haspCaller;
        }

        public LicenseData Collect()
        {
            var containersString = GetContainersString();
            // The containers text is parsed only to learn the container ids; the unparsed text is
            // what goes into LicenseData.
            var containersHaspFile = new AvailableContainersHaspFile(containersString, new TimeConverter());

            // Distinct keeps ToDictionary from throwing on an id that repeats across features, and
            // leaves one GetInfo call per container.
            var customerToVendorStrings = containersHaspFile.ParseValue().Select(c => c.HaspContainer.Id)
                .Distinct()
                .ToDictionary(containerId => containerId, GetCustomerToVendorString);

            var fingerprintString = GetFingerprintString();

            return new LicenseData(containersString, customerToVendorStrings, fingerprintString);
        }

        private string GetCustomerToVendorString(string haspId)
        {
            // Scopes the query to the single key with this id and asks for its update info, which
            // becomes that container's c2v entry.
            var haspScope =
                $"<?xml version=\"1.0\" encoding=\"UTF-8\" ?><haspscope><hasp id=\"{haspId}\" /></haspscope>";
            const string haspFormat = "<haspformat format=\"updateinfo\"/>";
            const string vendorCode = "VENDOR_CODE_PLACEHOLDER";
            return mHaspCaller.GetInfo(haspScope, haspFormat, vendorCode);
        }

        private string GetContainersString()
        {
            const string scope = "<?xml version=\"1.0\" encoding=\"UTF-8\" ?>" +
                                 "<haspscope>" +
                                 "<license_manager hostname=\"localhost\" />" +
                                 "</haspscope>";
            // For each feature the answer carries its id, name, state flags and license, its
            // product id and name, and details of the key that holds it, including the key id that
            // Collect reads back.
            const string format =
                "<?xml version=\"1.0\" encoding=\"UTF-8\" ?>" +
                "<haspformat root=\"hasp_info\">" +
                "    <feature>" +
                "        <attribute name=\"id\" />" +
                "        <attribute name=\"name\" />" +
                "        <attribute name=\"locked\" />" +
                "        <attribute name=\"expired\" />" +
                "        <attribute name=\"disabled\" />" +
                "        <attribute name=\"usable\" />" +
                "        <element name=\"license\" />" +
                "        <product>" +
                "            <element name=\"id\"/>" +
                "            <element name=\"name\"/>" +
                "        </product>" +
                "        <hasp>" +
                "            <element name=\"id\" /> " +
                "            <element name=\"type\" /> " +
                "            <element name=\"disabled\" /> " +
                "            <element name=\"version\" /> " +
                "            <element name=\"updatecounter\" /> " +
                "            <element name=\"production_date\" /> " +
                "            <element name=\"detachable\" /> " +
                "            <element name=\"attached\" /> " +
                "            <element name=\"rehost\" /> " +
                "            <element name=\"key_model\" /> " +
                "            <element name=\"key_type\" /> " +
                "            <element name=\"fingerprint_change\" /> " +
                "        </hasp>" +
                "    </feature>" +
                "</haspformat>";

            const string vendorCode = "VENDOR_CODE_PLACEHOLDER";
            return mHaspCaller.GetInfo(scope, format, vendorCode);
        }

        private string GetFingerprintString()
        {
            const string scope = "<?xml version=\"1.0\" encoding=\"UTF-8\" ?>" +
                                 "<haspscope>" +
                                 "<license_manager hostname=\"localhost\" />" +
                                 "</haspscope>";
            // Uses the same localhost scope as the containers query but asks for the host
            // fingerprint format.
            const string haspFormat = "<haspformat format=\"host_fingerprint\"/>";
            const string vendorCode = "VENDOR_CODE_PLACEHOLDER";
            return mHaspCaller.GetInfo(scope, haspFormat, vendorCode);
        }
    }
}
