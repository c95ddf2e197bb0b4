/*
 * Supplies the screen and dialog view models that the wizard's commands navigate to or show. Most
 * methods take no input. Four take arguments: the offline another-workstation screen is built from
 * HaspFileContent, the two file explorer view models from a file name, and the multiple keys
 * dialog from an existing product key view model, which lets it work with that view model's key
 * list.
 */
using FenvaRia.Core.Licensing.Activation.Helpers.TransferFile;
using FenvaRia.Licensing.Wizard.ViewModels;
using FenvaRia.Licensing.Wizard.ViewModels.Dialogs;
using FenvaRia.Licensing.Wizard.ViewModels.Interfaces;

namespace FenvaRia.Licensing.Wizard.Helper.Factory
{
    public interface IViewModelFactory
    {
        IMainWindowViewModel CreateMainWindowViewModel();
        IHomeViewModel CreateHomeViewModel();
        ILicenseInformationListViewModel CreateLicenseInformationListViewModel();
        IActivationViewModel CreateActivationViewModel();
        IThisWorkstationActivationViewModel CreateThisWorkstationActivationViewModel();
        IAnotherWorkstationActivationViewModel CreateAnotherWorkstationActivationViewModel();
        IOnlineThisWorkstationActivationViewModel CreateOnlineThisWorkstationActivationViewModel();
        IOfflineThisWorkstationActivationViewModel CreateOfflineThisWorkstationActivationViewModel();
        IOfflineAnotherWorkstationActivationViewModel CreateOfflineAnotherWorkstationActivationViewModel(HaspFileContent content);
        IActivationRequestOpenFileExplorerViewModel CreateActivationRequestOpenFileExplorerViewModel(string filename);
        IActivationResponseOpenFileExplorerViewModel CreateActivationResponseOpenFileExplorerViewModel(string filename);
        /// <summary>
        /// These three dialog view models are returned as concrete classes, while every screen view
        /// model above is returned through an interface.
        /// </summary>
        AboutDialogViewModel CreateAboutDialogViewModel();
        NotSupportedVersionDialogViewModel CreateNotSupportedVersionDialogViewModel();
        MultipleLicenceKeysEntryDialogViewModel CreateMultipleLicenceKeysEntryDialogViewModel(IProductKeyActivationViewModel productKeyActivationViewModel);
    }
}
