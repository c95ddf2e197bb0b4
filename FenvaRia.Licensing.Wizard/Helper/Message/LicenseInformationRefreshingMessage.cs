namespace FenvaRia.Licensing.Wizard.Helper.Message
{
    /// <summary>
    ///     Provides a messaage to refresh the license information.
    /// </summary>
    public class LicenseInformationRefreshingMessage
    {
    }
}
