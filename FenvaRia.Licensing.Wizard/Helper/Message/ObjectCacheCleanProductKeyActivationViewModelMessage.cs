namespace FenvaRia.Licensing.Wizard.Helper.Message
{
    /// <summary>
    ///     Provides a messaage to clean the objectcache of the productkeyactivationViewMode.
    /// </summary>
    public class ObjectCacheCleanProductKeyActivationViewModelMessage
    {
    }
}
