namespace FenvaRia.Core.Licensing.Activation.Helpers.ProductKeyActivator
{
    /// <summary>
    /// Activates product keys for another workstation, whose fingerprint comes from its request
    /// file.
    /// </summary>
    public interface IAnotherWorkstationProductKeyActivator : IProductKeyActivator
    {
    }
}
