/*
 * Read-only display data for a licensed object: its product key, product name, license bundle and
 * an integer available count.
 */
namespace FenvaRia.Licensing.Wizard.ViewModels.Interfaces
{
    public interface ILicensedObjectViewModel
    {
        string ProductKey { get; }
        string ProductName { get; }
        string LicenseBundle { get; }
        int Available { get; }
    }
}
