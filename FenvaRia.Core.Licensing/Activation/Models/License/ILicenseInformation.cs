/*
 * One license entry that links its key, license type, product and feature through settable
 * properties, with read-only locked, expired, disabled and usable flags.
 */
namespace FenvaRia.Core.Licensing.Activation.Models.License
{
    public interface ILicenseInformation
    {
        IHaspContainer HaspContainer { get; set; }
        ILicenseType LicenseType { get; set; }
        IProduct Product { get; set; }
        IFeature Feature { get; set; }
        bool Locked { get; }
        bool Expired { get; }
        bool Disabled { get; }
        bool Usable { get; }
    }
}
