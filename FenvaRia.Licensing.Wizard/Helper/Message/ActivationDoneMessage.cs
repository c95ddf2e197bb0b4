namespace FenvaRia.Licensing.Wizard.Helper.Message
{
    /// <summary>
    ///     Provides a messaage to sent to the publisher. It means, that the activation process is done.
    /// </summary>
    public sealed class ActivationDoneMessage
    {
    }
}
