using System;
using System.Collections.Generic;
using System.Linq;
using FenvaRia.Core.Licensing.Activation.ExternalServices.Ems;
using FenvaRia.Core.Licensing.Activation.Helpers.ProductKeyActivator;
using FenvaRia.Licensing.Common.Commands;
using FenvaRia.Licensing.Common.Dialogs;
using FenvaRia.Licensing.Common.PubSub;
using FenvaRia.Licensing.Wizard.Helper.Message;
using FenvaRia.Licensing.Wizard.Resources;
using FenvaRia.Licensing.Wizard.ViewModels.Dialogs;
using FenvaRia.Licensing.Wizard.ViewModels.Interfaces;

namespace FenvaRia.Licensing.Wizard.Helper.Commands
{
    /// <summary>
    /// Shared base for the commands that activate the listed product keys: asks for registration
    /// where a listed key requires it, then runs <see cref="Activating"/> under a progress
    /// indicator.
    /// </summary>
    public abstract class ActivateProductKeyCommand : CommandBase
    {
        /// <summary>
        /// Initializes the command with the key list it activates and the registration dialog it
        /// shows where a key requires registration.
        /// </summary>
        protected ActivateProductKeyCommand(
            IProductKeyActivationViewModel productKeyActivationViewModel,
            IMessageBroker messageBroker,
            IDialogPresenter dialogPresenter,
            IRegistrationDialogViewModel registrationDialogViewModel)
        {
            ProductKeyActivationViewModel = productKeyActivationViewModel;
            MessageBroker = messageBroker;
            DialogPresenter = dialogPresenter;
            RegistrationDialogViewModel = registrationDialogViewModel;
        }

        /// <summary>
        /// Gets the view model holding the product keys to activate.
        /// </summary>
        protected IProductKeyActivationViewModel ProductKeyActivationViewModel { get; }

        /// <summary>
        /// Gets the registration dialog view model; its fields hold the registration data once
        /// submitted.
        /// </summary>
        protected IRegistrationDialogViewModel RegistrationDialogViewModel { get; }

        /// <summary>
        /// Gets the broker through which failures and navigation are published.
        /// </summary>
        protected IMessageBroker MessageBroker { get; }

        /// <summary>
        /// Gets the presenter that shows dialogs and the progress indicator.
        /// </summary>
        protected IDialogPresenter DialogPresenter { get; }

        /// <summary>
        /// Registers and activates the listed keys; runs under the progress indicator.
        /// </summary>
        protected abstract void Activating();

        /// <summary>
        /// Returns the fingerprint the activator supplies, or null after publishing the failure as
        /// <see cref="ExceptionMessage"/>.
        /// </summary>
        protected string TryGetFingerprint(IProductKeyActivator activator)
        {
            try
            {
                return activator.GetFingerprint();
            }
            catch (Exception e)
            {
                MessageBroker.Publish(new ExceptionMessage(e));
                return null;
            }
        }

        /// <summary>
        /// Registers (only where a key's level is Mandatory, with the registration dialog's name
        /// and address) and activates each listed key with the fingerprint, handing each
        /// activation result to <paramref name="activated"/>. A failure in one key is recorded
        /// and the loop moves on; failures are then shown together and only the failed keys stay
        /// listed. Returns whether every key succeeded.
        /// </summary>
        protected bool ActivateListedKeys(IProductKeyActivator activator, string fingerPrint,
            Action<string, string> activated)
        {
            // Maps each failing product key to its error message so the dialog can list them all
            // together.
            var exceptions = new Dictionary<string, string>();

            foreach (var productKeyInformation in ProductKeyActivationViewModel.ProductKeysInformationCollection)
            {
                try
                {
                    var productKey = productKeyInformation.ProductKey;

                    if (productKeyInformation.RegistrationRequiringLevel == RegistrationRequiringLevel.Mandatory)
                        activator.Register(productKey,
                            RegistrationDialogViewModel.EmailAddress,
                            RegistrationDialogViewModel.FirstName,
                            RegistrationDialogViewModel.LastName);

                    activated(productKey, activator.Activate(productKey, fingerPrint));
                }
                catch (Exception e)
                {
                    // Add throws if the same product key fails twice, so the list is expected to
                    // hold each key only once.
                    exceptions.Add(productKeyInformation.ProductKey, e.Message);
                }
            }

            if (exceptions.Count == 0)
                return true;

            DialogPresenter.ShowDialog(new ExceptionListDialogViewModel(exceptions));
            RemoveActivatedProductKeys(exceptions);
            return false;
        }

        /// <summary>
        /// Leaves only the keys that failed, those named in exceptions, in the list.
        /// </summary>
        protected void RemoveActivatedProductKeys(Dictionary<string, string> exceptions)
        {
            ProductKeyActivationViewModel.ProductKeysInformationCollection = ProductKeyActivationViewModel
                .ProductKeysInformationCollection.Where(x => exceptions.ContainsKey(x.ProductKey)).ToList();
        }

        protected override void OnExecute(object parameter)
        {
            // Where a listed key requires registration, activation goes on only when the user
            // submitted the registration dialog.
            if (ProductKeyActivationViewModel.ProductKeysInformationCollection.Any(productKeyInformation =>
                    productKeyInformation.RegistrationRequiringLevel == RegistrationRequiringLevel.Mandatory))
            {
                RegistrationDialogViewModel.Submit = false;
                DialogPresenter.ShowDialog(RegistrationDialogViewModel);

                if (!RegistrationDialogViewModel.Submit)
                    return;
            }

            DialogPresenter.InitProgress(StringResources.BusyIndicatorActivateProductKeys).Run(Activating);
        }

        protected override bool OnCanExecute(object parameter)
        {
            // Enabled while at least one key is listed.
            return ProductKeyActivationViewModel.ProductKeysInformationCollection.Any();
        }
    }
}
