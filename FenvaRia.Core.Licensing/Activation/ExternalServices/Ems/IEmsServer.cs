/*
 * Declares login by product key, which yields a disposable session for further requests.
 */
namespace FenvaRia.Core.Licensing.Activation.ExternalServices.Ems
{
    public interface IEmsServer
    {
        IEmsSession Login(string productKey);
    }
}
