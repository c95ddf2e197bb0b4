using System;
using FenvaRia.Core.Licensing.Activation.ExternalServices.Hasp;
using FenvaRia.Core.Licensing.Activation.Helpers.Logging;
using FenvaRia.Core.Licensing.Activation.Helpers.TransferFile;
using FenvaRia.Licensing.Common.Commands;
using FenvaRia.Licensing.Common.Dialogs;
using FenvaRia.Licensing.Common.Dialogs.Win32;
using FenvaRia.Licensing.Common.PubSub;
using FenvaRia.Licensing.Wizard.Helper.Factory;
using FenvaRia.Licensing.Wizard.Helper.Message;
using FenvaRia.Licensing.Wizard.Resources;

namespace FenvaRia.Licensing.Wizard.Helper.Commands
{
    /// <summary>
    /// Imports an activation response file and installs each licence update it holds into the key
    /// runtime of this workstation.
    /// </summary>
    public class ImportActivationResponseFileCommand : CommandBase
    {
        private readonly IDialogPresenter mDialogPresenter;
        private readonly IFileDialogService mFileDialogService;
        private readonly IHaspNegotiator mHaspNegotiator;
        private readonly ILicenseArchiveLoader mLicenseArchiveLoader;
        private readonly ILog mLogger;
        private readonly IMessageBroker mMessageBroker;
        private readonly IViewModelFactory mViewModelFactory;

        /// <summary>
        /// Creates the command with the services that choose, read and install the response file.
        /// </summary>
        public ImportActivationResponseFileCommand(IDialogPresenter dialogPresenter,
            IFileDialogService fileDialogService,
            IHaspNegotiator haspNegotiator,
            ILicenseArchiveLoader licenseArchiveLoader,
            ILog logger,
            IMessageBroker messageBroker,
            IViewModelFactory viewModelFactory)
        {
            mDialogPresenter = dialogPresenter;
            mFileDialogService = fileDialogService;
            mHaspNegotiator = haspNegotiator;
            mLicenseArchiveLoader = licenseArchiveLoader;
            mLogger = logger;
            mMessageBroker = messageBroker;
            mViewModelFactory = viewModelFactory;
        }

        protected override void OnExecute(object parameter)
        {
            var fileName = mFileDialogService.OpenFile(new FileDialogOptions(
                LicenseArchiveConstants.ResponseFileExtension,
                LicenseArchiveConstants.ResponseFileFilter));

            // A cancelled dialog returns an empty string: nothing is imported.
            if (string.IsNullOrEmpty(fileName))
            {
                return;
            }

            mDialogPresenter.InitProgress(StringResources.BusyIndicatorImportingActivationResponseFile).Run(() =>
            {
                try
                {
                    foreach (var vendorToCustomerHaspFile in mLicenseArchiveLoader.LoadLicenseDataResponse(fileName))
                    {
                        mHaspNegotiator.UpdateLicense(vendorToCustomerHaspFile);
                    }
                }
                catch (Exception e)
                {
                    mLogger.Error(e.Message);
                    mMessageBroker.Publish(new ExceptionMessage(e));
                }
            });

            // Updates installed before a failure stay installed, so the list is refreshed either
            // way; both run after the progress dialog has closed.
            mMessageBroker.Publish(new LicenseInformationRefreshingMessage());
            mMessageBroker.Publish(new MainWindowViewNavigationMessage(mViewModelFactory.CreateHomeViewModel()));
        }
    }
}
