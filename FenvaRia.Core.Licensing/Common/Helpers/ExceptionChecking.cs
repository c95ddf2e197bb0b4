using Aladdin.HASP;

namespace FenvaRia.Core.Licensing.Common.Helpers
{
    /// <summary>
    /// Turns a failed status of the key runtime into a LicensingException.
    /// </summary>
    internal static class ExceptionChecking
    {
        /// <summary>
        /// Throws a LicensingException naming the operation and the status text unless the status
        /// is StatusOk.
        /// </summary>
        internal static void CheckHaspStatus(HaspStatus status, string operation)
        {
            if (status != HaspStatus.StatusOk)
            {
                throw new LicensingException(status, operation);
            }
        }
    }
}
