/*
 * Holds the string keys for views and dialogs as constants, so callers refer to a named member
 * rather than repeating a literal.
 */
namespace FenvaRia.Licensing.Wizard.Helper
{
    /// <summary>
    /// The class holds only constants and is never instantiated here, and since every value is a
    /// const, it is copied into the code that uses it at compile time, so changing a value means
    /// recompiling every assembly that refers to it.
    /// </summary>
    public class ViewNames
    {
        /// <summary>
        /// Each value equals its member's name except ProductKeyActivation, and all 23 values are
        /// distinct.
        /// </summary>
        public const string LicenseInformationList = "LicenseInformationList";
        public const string Home = "Home";
        public const string LicenseInformation = "LicenseInformation";
        public const string Activation = "Activation";
        public const string AnotherWorkstationActivation = "AnotherWorkstationActivation";
        public const string OnlineAnotherWorkstationActivation = "OnlineAnotherWorkstationActivation";
        public const string ThisWorkstationActivation = "ThisWorkstationActivation";
        public const string OfflineThisWorkstationActivation = "OfflineThisWorkstationActivation";
        public const string OpenFileExplorer = "OpenFileExplorer";
        public const string OnlineThisWorkstationActivation = "OnlineThisWorkstationActivation";
        public const string OfflineAnotherWorkstationActivation = "OfflineAnotherWorkstationActivation";
        public const string ExceptionMessageDialog = "ExceptionMessageDialog";
        /// <summary>
        /// Unlike the other keys, this value carries a View suffix that the member name lacks, so a
        /// lookup by literal string must use "ProductKeyActivationView".
        /// </summary>
        public const string ProductKeyActivation = "ProductKeyActivationView";
        public const string RegistrationDialog = "RegistrationDialog";
        public const string ExceptionListDialog = "ExceptionListDialog";
        public const string OnlineActivationProcess = "OnlineActivationProcess";
        public const string OfflineActivationProcess = "OfflineActivationProcess";
        public const string ActivationResponseOpenFileExplorer = "ActivationResponseOpenFileExplorer";
        public const string ActivationRequestOpenFileExplorer = "ActivationRequestOpenFileExplorer";
        public const string AboutDialog = "AboutDialog";
        public const string LicenseManagerNotAvailable = "LicenseManagerNotAvailable";
        public const string NotSupportedVersionDialog = "NotSupportedVersionDialog";
        /// <summary>
        /// Matching is by exact string, so the spelling in this value must be kept wherever the key
        /// is looked up.
        /// </summary>
        public const string MultipleLicenceKeysEntryDialog = "MultipleLicenceKeysEntryDialog";
    }
}
