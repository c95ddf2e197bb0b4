/*
 * Read-only version, type and id of one key, all as strings.
 */
namespace FenvaRia.Core.Licensing.Common.Services
{
    public interface IHaspInfo
    {
        string Version { get; }
        string HaspType { get; }
        string HaspId { get; }
    }
}
