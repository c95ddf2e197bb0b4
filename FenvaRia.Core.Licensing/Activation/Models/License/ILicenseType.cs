/*
 * License kind and its expiration, both held as strings rather than parsed values.
 */
namespace FenvaRia.Core.Licensing.Activation.Models.License
{
    public interface ILicenseType
    {
        string Type { get; }
        string Expiration { get; }
    }
}
