namespace FenvaRia.Licensing.Wizard.Helper.Enums
{
    /// <summary>
    /// Names of the activation choice pages and the product key activation view; each member's
    /// name equals its constant in <see cref="ViewNames"/>.
    /// </summary>
    public enum ProductActivationKeys
    {
        Activation,
        AnotherWorkstationActivation,
        ProductKeyActivationView
    }

    /// <summary>
    /// Names of the pages and parts that carry out an activation for this workstation.
    /// </summary>
    public enum ActivationProcess
    {
        ThisWorkstationActivation,
        OfflineThisWorkstationActivation,
        OnlineActivationProcess,
        OfflineActivationProcess
    }

    /// <summary>
    /// Names of the offline activation pages.
    /// </summary>
    public enum OfflineActivation
    {
        OfflineAnotherWorkstationActivation
    }

    /// <summary>
    /// Names of the online activation pages.
    /// </summary>
    public enum OnlineActivation
    {
        OnlineThisWorkstationActivation
    }
}
