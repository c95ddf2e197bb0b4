using System;
using System.Collections.Generic;
using FenvaRia.Core.Licensing.Activation.Helpers.ProductKeyActivator;
using FenvaRia.Licensing.Common.Dialogs;
using FenvaRia.Licensing.Common.PubSub;
using FenvaRia.Licensing.Wizard.Helper.Factory;
using FenvaRia.Licensing.Wizard.Helper.Message;
using FenvaRia.Licensing.Wizard.ViewModels.Dialogs;
using FenvaRia.Licensing.Wizard.ViewModels.Interfaces;

namespace FenvaRia.Licensing.Wizard.Helper.Commands
{
    /// <summary>
    /// Activates every listed product key on the local workstation, registering first where a key
    /// requires it, and collects per-key failures instead of stopping at the first one.
    /// </summary>
    public class ThisWorkstationActivateProductKeyCommand : ActivateProductKeyCommand
    {
        private readonly IThisWorkstationProductKeyActivator mActivator;
        private readonly IViewModelFactory mViewModelFactory;

        public ThisWorkstationActivateProductKeyCommand(
            IProductKeyActivationViewModel productKeyActivationViewModel,
            IRegistrationDialogViewModel registrationDialogViewModel,
            IMessageBroker messageBroker,
            IDialogPresenter dialogPresenter,
            IThisWorkstationProductKeyActivator activator,
            IViewModelFactory viewModelFactory) :
            base(productKeyActivationViewModel, messageBroker, dialogPresenter, registrationDialogViewModel)
        {
            mActivator = activator;
            mViewModelFactory = viewModelFactory;
        }

        /// <summary>
        /// Returns early without touching any key when no fingerprint is obtained, so nothing is
        /// registered or activated.
        /// </summary>
        protected override void Activating()
        {
            // try to get fingerprint
            var fingerPrint = TryGetFingerprint(mActivator);
            if (fingerPrint == null)
                return;

            // Maps each failing product key to its error message so the dialog can list them all
            // together.
            var exceptions = new Dictionary<string, string>();

            // Each key is handled on its own: a failure in one key is recorded and the loop moves
            // on to the next key.
            foreach (var productKeyInformation in ProductKeyActivationViewModel.ProductKeysInformationCollection)
            {
                try
                {
                    var productKey = productKeyInformation.ProductKey;

                    // Registration happens before activation, using the name and address from the
                    // registration dialog, only for keys whose level is Mandatory.
                    if (productKeyInformation.RegistrationRequiringLevel ==
                        Core.Licensing.Activation.ExternalServices.Ems.RegistrationRequiringLevel.Mandatory)
                        mActivator.Register(productKey,
                            RegistrationDialogViewModel.EmailAddress,
                            RegistrationDialogViewModel.FirstName,
                            RegistrationDialogViewModel.LastName);

                    // The activation result is written to the key store straight away, so a later
                    // key failing does not undo this one.
                    var activationResult = mActivator.Activate(productKey, fingerPrint);
                    mActivator.UpdateHasp(productKey, activationResult);
                }
                catch (Exception e)
                {
                    // Add throws if the same product key fails twice, so the list is expected to
                    // hold each key only once.
                    exceptions.Add(productKeyInformation.ProductKey, e.Message);
                }
            }

            // With any failure the wizard stays on this page and shows the errors. Only a fully
            // successful run goes home and clears the cached activation view model.
            if (exceptions.Count > 0)
            {
                var exceptionListViewModel = new ExceptionListDialogViewModel(exceptions);
                DialogPresenter.ShowDialog(exceptionListViewModel);

                RemoveActivatedProductKeys(exceptions);
            }
            else
            {
                MessageBroker.Publish(new MainWindowViewNavigationMessage(mViewModelFactory.CreateHomeViewModel()));
                MessageBroker.Publish(new ObjectCacheCleanProductKeyActivationViewModelMessage());
            }

            // Published in both cases, because some keys may have been activated even when others
            // failed.
            MessageBroker.Publish(new LicenseInformationRefreshingMessage());
        }
    }
}
