/*
 * Adds the product key typed into the shared product key view model to its list of keys, once the
 * input is non-empty and not already listed. Execution runs the lookup inside a progress
 * indicator. The HASP negotiator first confirms the installed version is supported, then the EMS
 * negotiator turns the key into product key information, which is appended before the input is
 * cleared. Failures do not reach the caller; they are published on the message broker as exception
 * messages. Derived commands reuse the protected view model, dialog presenter and factory fields.
 */
using System;
using System.Linq;
using FenvaRia.Core.Licensing.Activation.ExternalServices.Ems;
using FenvaRia.Core.Licensing.Activation.ExternalServices.Hasp;
using FenvaRia.Core.Licensing.Activation.Models.ProductKey;
using FenvaRia.Licensing.Common.Commands;
using FenvaRia.Licensing.Common.Dialogs;
using FenvaRia.Licensing.Common.PubSub;
using FenvaRia.Licensing.Wizard.Helper.Factory;
using FenvaRia.Licensing.Wizard.Helper.Message;
using FenvaRia.Licensing.Wizard.Resources;
using FenvaRia.Licensing.Wizard.ViewModels.Interfaces;

namespace FenvaRia.Licensing.Wizard.Helper.Commands
{
    public abstract class AddProductKeyCommandBase : CommandBase
    {
        /// <summary>
        /// Shared with derived commands; it holds the typed input and the listed keys, and every
        /// update in this class goes through it.
        /// </summary>
        protected readonly IProductKeyActivationViewModel mProductKeyActivationViewModel;

        protected readonly IDialogPresenter mDialogPresenter;
        protected readonly IViewModelFactory mViewModelFactory;
        private readonly IEmsNegotiator mEmsNegotiator;
        private readonly IHaspNegotiator mHaspNegotiator;
        private readonly IMessageBroker mMessageBroker;


        public AddProductKeyCommandBase(
            IMessageBroker messageBroker,
            IDialogPresenter dialogPresenter,
            IViewModelFactory viewModelFactory,
            IEmsNegotiator emsNegotiator, IHaspNegotiator haspNegotiator,
            IProductKeyActivationViewModel productKeyActivationViewModel)
        {
            mDialogPresenter = dialogPresenter;
            mViewModelFactory = viewModelFactory;
            mEmsNegotiator = emsNegotiator;
            mHaspNegotiator = haspNegotiator;
            mMessageBroker = messageBroker;
            mProductKeyActivationViewModel = productKeyActivationViewModel;
        }

        protected override void OnExecute(object parameter)
        {
            mDialogPresenter.InitProgress(StringResources.BusyIndicatorLoadProductKeyInformation)
                .Run(CollectingInformation);
        }

        /// <summary>
        /// Order matters here: the emptiness test runs first and short-circuits, so the duplicate
        /// test never calls Trim on a null input.
        /// </summary>
        protected override bool OnCanExecute(object parameter)
        {
            return ProductKeyNotEmpty() && ProductKeyNotAlreadyAdded();
        }

        /// <summary>
        /// True when no listed key equals the trimmed input, and true for an empty list. Example:
        /// with "AB-1" listed, an input of " AB-1 " trims to "AB-1" and the method returns false.
        /// </summary>
        protected bool ProductKeyNotAlreadyAdded()
        {
            return mProductKeyActivationViewModel.ProductKeysInformationCollection.ToList()
                .TrueForAll(x => x.ProductKey != mProductKeyActivationViewModel.ProductKeyInput.Trim());
        }

        /// <summary>
        /// Only null and "" are rejected, so input made of spaces alone counts as not empty.
        /// </summary>
        protected bool ProductKeyNotEmpty()
        {
            return !string.IsNullOrEmpty(mProductKeyActivationViewModel.ProductKeyInput);
        }

        /// <summary>
        /// Runs inside the progress dialog that OnExecute starts.
        /// </summary>
        private void CollectingInformation()
        {
            try
            {
                // On an unsupported version it shows a dialog instead, and both the list and the
                // input keep their values.
                if (mHaspNegotiator.IsCurrentVersionSupported())
                {
                    // If this lookup throws, none of the steps below run, so the list and the
                    // input stay as they were.
                    ProductKeyInformation productKeyInformation =
                        mEmsNegotiator.GetProductKeyInformation(mProductKeyActivationViewModel.ProductKeyInput);

                    // Appends the key to the keys listed before.
                    mProductKeyActivationViewModel.ProductKeysInformationCollection =
                        mProductKeyActivationViewModel.ProductKeysInformationCollection.Append(productKeyInformation).ToList();

                    // Clearing the input makes the emptiness check fail, so the command stays
                    // disabled until another key is typed.
                    mProductKeyActivationViewModel.ProductKeyInput = "";
                }
                else
                {
                    mDialogPresenter.ShowDialog(mViewModelFactory.CreateNotSupportedVersionDialogViewModel());
                }
            }
            catch (Exception ex)
            {
                // Any exception from either negotiator or the view model is caught here and handed
                // to the message broker as an ExceptionMessage instead of propagating.
                mMessageBroker.Publish(new ExceptionMessage(ex));
            }
        }
    }
}
