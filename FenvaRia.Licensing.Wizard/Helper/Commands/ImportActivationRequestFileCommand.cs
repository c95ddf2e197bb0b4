using System;
using FenvaRia.Core.Licensing.Activation.Helpers.TransferFile;
using FenvaRia.Licensing.Common.Commands;
using FenvaRia.Licensing.Common.Dialogs;
using FenvaRia.Licensing.Common.Dialogs.Win32;
using FenvaRia.Licensing.Common.PubSub;
using FenvaRia.Licensing.Wizard.Helper.Factory;
using FenvaRia.Licensing.Wizard.Helper.Message;
using FenvaRia.Licensing.Wizard.Resources;
using FenvaRia.Licensing.Wizard.ViewModels.Interfaces;

namespace FenvaRia.Licensing.Wizard.Helper.Commands
{
    /// <summary>
    /// Imports the activation request file of another workstation and navigates to the page that
    /// activates product keys for it.
    /// </summary>
    public class ImportActivationRequestFileCommand : CommandBase
    {
        private readonly IDialogPresenter mDialogPresenter;
        private readonly IFileDialogService mFileDialogService;
        private readonly ILicenseArchiveLoader mLicenseArchiveLoader;
        private readonly IViewModelFactory mViewModelFactory;
        private readonly IMessageBroker mMessageBroker;

        /// <summary>
        /// Creates the command with the services that choose and read the request file.
        /// </summary>
        public ImportActivationRequestFileCommand(IDialogPresenter dialogPresenter,
            IFileDialogService fileDialogService,
            ILicenseArchiveLoader licenseArchiveLoader,
            IViewModelFactory viewModelFactory,
            IMessageBroker messageBroker)
        {
            mDialogPresenter = dialogPresenter;
            mFileDialogService = fileDialogService;
            mLicenseArchiveLoader = licenseArchiveLoader;
            mViewModelFactory = viewModelFactory;
            mMessageBroker = messageBroker;
        }

        protected override void OnExecute(object parameter)
        {
            var fileName = mFileDialogService.OpenFile(new FileDialogOptions(
                LicenseArchiveConstants.RequestFileExtension,
                LicenseArchiveConstants.RequestFileFilter));

            // A cancelled dialog returns an empty string: nothing is imported.
            if (string.IsNullOrEmpty(fileName))
            {
                return;
            }

            // The page is built inside the try as well, since it parses the licences of the file.
            IOfflineAnotherWorkstationActivationViewModel viewModel = null;
            mDialogPresenter.InitProgress(StringResources.BusyIndicatorImportingActivationRequestFile).Run(() =>
            {
                try
                {
                    var content = mLicenseArchiveLoader.LoadRequestedLicenseData(fileName);
                    viewModel = mViewModelFactory.CreateOfflineAnotherWorkstationActivationViewModel(content);
                }
                catch (Exception e)
                {
                    mMessageBroker.Publish(new ExceptionMessage(e));
                }
            });

            if (viewModel != null)
            {
                mMessageBroker.Publish(new MainWindowViewNavigationMessage(viewModel));
            }
        }
    }
}
