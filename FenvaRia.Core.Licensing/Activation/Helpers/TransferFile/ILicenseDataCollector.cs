/*
 * Collect gathers license data into a single LicenseData object.
 */
namespace FenvaRia.Core.Licensing.Activation.Helpers.TransferFile
{
    public interface ILicenseDataCollector
    {
        LicenseData Collect();
    }
}
