/*
 * Activation by product key alone or with C2V data, applying V2C data and reading C2V, against a
 * settable host and port.
 */
namespace FenvaRia.Core.Licensing.Common.Services
{
    public interface IActivationService
    {
        string Hostname { get; set; }
        int Port { get; set; }
        void Activate(string productKey);
        void Activate(string productKey, string c2v);
        void UpdateHasp(string v2c);
        string GetC2V();
    }
}
