using FenvaRia.Core.Licensing.Activation.Helpers.ProductKeyActivator;
using FenvaRia.Licensing.Common.Dialogs;
using FenvaRia.Licensing.Common.PubSub;
using FenvaRia.Licensing.Wizard.Helper.Factory;
using FenvaRia.Licensing.Wizard.Helper.Message;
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

            // The activation result is written to the key store straight away, so a later key
            // failing does not undo this one. With any failure the wizard stays on this page and
            // shows the errors. Only a fully successful run goes home and clears the cached
            // activation view model.
            if (ActivateListedKeys(mActivator, fingerPrint, mActivator.UpdateHasp))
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
