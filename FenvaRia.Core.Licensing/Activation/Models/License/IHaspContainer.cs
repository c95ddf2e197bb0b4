/*
 * Settable description of one key: id, type, firmware version and production date, all held as
 * strings.
 */
namespace FenvaRia.Core.Licensing.Activation.Models.License
{
    public interface IHaspContainer
    {
        string Id { get; set; }
        string Type { get; set; }
        string FirmwareVersion { get; set; }
        string ProductionDate { get; set; }
    }
}
