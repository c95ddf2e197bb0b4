using System.Globalization;

namespace FenvaRia.Core.Licensing.Common.Helpers
{
    /// <summary>
    /// XML texts passed to the key runtime.
    /// </summary>
    internal static class Strings
    {
        /// <summary>
        /// The scope that selects the given product.
        /// </summary>
        internal static string ProductScope(int productId)
        {
            return string.Format(CultureInfo.InvariantCulture,
                "<?xml version=\"1.0\" encoding=\"UTF-8\" ?><haspscope><product id=\"{0}\" /></haspscope>", productId);
        }
    }
}
