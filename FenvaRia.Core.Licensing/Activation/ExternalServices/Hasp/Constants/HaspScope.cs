/*
 * Scope documents that limit which keys a query sees: all of them, only those served by the
 * license manager on localhost, or the single key whose id fills {0}.
 */
namespace FenvaRia.Core.Licensing.Activation.ExternalServices.Hasp.Constants
{
    public static class HaspScope
    {
        public const string Unfiltered = "<?xml version=\"1.0\" encoding=\"UTF-8\" ?><haspscope/>";
        public const string LocalOnly = "<?xml version=\"1.0\" encoding=\"UTF-8\" ?><haspscope><license_manager hostname=\"localhost\" /></haspscope>";
        public const string HaspId = "<?xml version=\"1.0\" encoding=\"UTF-8\" ?><haspscope><hasp id=\"{0}\" /></haspscope>";
    }
}
