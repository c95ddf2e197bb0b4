/*
 * Holds the vendor code as an internal constant in a class that cannot be instantiated.
 */
#pragma warning disable S1104 // Fields should not have public accessibility

namespace FenvaRia.Core.Licensing.Common
{
	/// <summary>
	/// Private vendor code class.
	/// </summary>
	internal class VendorCode
	{
		internal const string Code = "VENDOR_CODE_PLACEHOLDER";

		private VendorCode()
		{
		}
	}
}
