/*
 * Adds UpdateHasp, which takes the same product key and container data pair as Activate.
 */
namespace FenvaRia.Core.Licensing.Activation.Helpers.ProductKeyActivator
{
    public interface IThisWorkstationProductKeyActivator : IProductKeyActivator
    {
        void UpdateHasp(string productKey, string containerData);
    }
}
