using System;
using System.Collections.Generic;
using FenvaRia.Core.Licensing.Activation.Helpers.ProductKeyActivator;
using FenvaRia.Core.Licensing.Activation.Helpers.TransferFile;
using FenvaRia.Licensing.Common.Dialogs;
using FenvaRia.Licensing.Common.PubSub;
using FenvaRia.Licensing.Wizard.Helper.Factory;
using FenvaRia.Licensing.Wizard.Helper.Message;
using FenvaRia.Licensing.Wizard.ViewModels.Interfaces;

namespace FenvaRia.Licensing.Wizard.Helper.Commands
{
    /// <summary>
    /// Activates every listed product key for the workstation whose request file was imported and
    /// saves the results as its activation response file.
    /// </summary>
    public class AnotherWorkstationActivateProductKeyCommand : ActivateProductKeyCommand
    {
        private readonly IOfflineActivationProcessViewModel mOfflineActivationProcessViewModel;
        private readonly IViewModelFactory mViewModelFactory;
        private readonly IAnotherWorkstationProductKeyActivator mActivator;
        private readonly ILicenseArchiveSaver mLicenseArchiveSaver;

        /// <summary>
        /// Creates the command; the activator takes the fingerprint from the request file's
        /// content and the process view model holds the response file path.
        /// </summary>
        public AnotherWorkstationActivateProductKeyCommand(
            IProductKeyActivationViewModel productKeyActivationViewModel,
            IRegistrationDialogViewModel registrationDialogViewModel,
            IOfflineActivationProcessViewModel offlineActivationProcessViewModel,
            IMessageBroker messageBroker,
            IDialogPresenter dialogPresenter,
            IViewModelFactory viewModelFactory,
            IAnotherWorkstationProductKeyActivator activator,
            ILicenseArchiveSaver licenseArchiveSaver) :
            base(productKeyActivationViewModel, messageBroker, dialogPresenter, registrationDialogViewModel)
        {
            mOfflineActivationProcessViewModel = offlineActivationProcessViewModel;
            mViewModelFactory = viewModelFactory;
            mActivator = activator;
            mLicenseArchiveSaver = licenseArchiveSaver;
        }

        /// <summary>
        /// Returns early without touching any key when no fingerprint is obtained.
        /// </summary>
        protected override void Activating()
        {
            var fingerPrint = TryGetFingerprint(mActivator);
            if (fingerPrint == null)
                return;

            // Licence updates by product key; failures are shown and only the failed keys stay
            // listed.
            var results = new Dictionary<string, string>();
            ActivateListedKeys(mActivator, fingerPrint, results.Add);

            if (results.Count == 0)
                return;

            try
            {
                var fileName = mOfflineActivationProcessViewModel.FilePath;
                mLicenseArchiveSaver.SaveLicenseDataResponse(results, fileName);

                MessageBroker.Publish(new MainWindowViewNavigationMessage(
                    mViewModelFactory.CreateActivationResponseOpenFileExplorerViewModel(fileName)));
            }
            catch (Exception e)
            {
                MessageBroker.Publish(new ExceptionMessage(e));
            }
        }
    }
}
