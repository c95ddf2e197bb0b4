/*
 * XML format documents that choose which fields an info query returns; they fit the format
 * argument of IHaspCaller.GetInfo, alongside a scope document from HaspScope.
 */
namespace FenvaRia.Core.Licensing.Activation.ExternalServices.Hasp.Constants
{
    public static class HaspQuery
    {
        /// <summary>
        /// For each feature, asks for its id, name, locked, expired, disabled and usable flags, its
        /// license element, the product id and name, and details of the key holding it such as id,
        /// type, version and production date.
        /// </summary>
        public const string AvailableContainerQuery = "<?xml version=\"1.0\" encoding=\"UTF-8\" ?><haspformat root=\"hasp_info\">    <feature>        <attribute name=\"id\" />        <attribute name=\"name\" />        <attribute name=\"locked\" />        <attribute name=\"expired\" />        <attribute name=\"disabled\" />        <attribute name=\"usable\" />        <element name=\"license\" />        <product>            <element name=\"id\"/>            <element name=\"name\"/>        </product>        <hasp>            <element name=\"id\" />             <element name=\"type\" />             <element name=\"disabled\" />             <element name=\"version\" />             <element name=\"updatecounter\" />             <element name=\"production_date\" />             <element name=\"detachable\" />             <element name=\"attached\" />             <element name=\"rehost\" />             <element name=\"key_model\" />             <element name=\"key_type\" />             <element name=\"fingerprint_change\" />        </hasp>    </feature></haspformat>";
        /// <summary>
        /// Rooted at haspscope and asks only for the id attribute of each key, which is enough to
        /// list key ids.
        /// </summary>
        public const string KeyIdsQuery = "<?xml version=\"1.0\" encoding=\"UTF-8\" ?><haspformat root=\"haspscope\">\t<hasp>\t\t<attribute name=\"id\" />\t</hasp></haspformat>";
        /// <summary>
        /// Uses the built-in updateinfo format, so the whole update information comes back rather
        /// than chosen fields.
        /// </summary>
        public const string CustomerToVendorQuery = "<haspformat format=\"updateinfo\"/>";
        /// <summary>
        /// Uses the built-in host_fingerprint format to return this machine's fingerprint.
        /// </summary>
        public const string FingerprintQuery = "<haspformat format=\"host_fingerprint\"/>";
        /// <summary>
        /// Asks only for the version element of each key.
        /// </summary>
        public const string HaspVersion = "<?xml version=\"1.0\" encoding=\"UTF-8\" ?><haspformat root=\"hasp_info\">\t<hasp>\t\t<element name=\"version\" />\t</hasp></haspformat>";
    }
}
