using System;
using System.Linq;
using FenvaRia.Core.Licensing.Activation.ExternalServices.Ems;
using FenvaRia.Core.Licensing.Activation.ExternalServices.Hasp;
using FenvaRia.Licensing.Common.Dialogs;
using FenvaRia.Licensing.Common.PubSub;
using FenvaRia.Licensing.Wizard.Helper.Factory;
using FenvaRia.Licensing.Wizard.ViewModels;
using FenvaRia.Licensing.Wizard.ViewModels.Interfaces;

namespace FenvaRia.Licensing.Wizard.Helper.Commands
{
    /// <summary>
    /// Adds the typed product key; input holding several keys opens the multiple licence keys
    /// dialog for them instead.
    /// </summary>
    public class AddMultipleProductKeysCommand : AddProductKeyCommandBase
    {
        /// <summary>
        /// Initializes the command with the same dependencies as <see cref="AddProductKeyCommandBase"/>.
        /// </summary>
        public AddMultipleProductKeysCommand(
            IMessageBroker messageBroker,
            IDialogPresenter dialogPresenter,
            IViewModelFactory viewModelFactory,
            IEmsNegotiator emsNegotiator, IHaspNegotiator haspNegotiator,
            IProductKeyActivationViewModel productKeyActivationViewModel)
            : base(messageBroker, dialogPresenter, viewModelFactory, emsNegotiator, haspNegotiator,
                productKeyActivationViewModel)
        {
        }

        protected override void OnExecute(object parameter)
        {
            var productKeys = mProductKeyActivationViewModel.ProductKeyInput
                .Split(StringHelper.Separators.ToArray(), StringSplitOptions.RemoveEmptyEntries);

            // Input of separators only adds nothing.
            if (productKeys.Length == 0)
            {
                return;
            }

            // One key takes the base's lookup, as split from the input.
            if (productKeys.Length == 1)
            {
                mProductKeyActivationViewModel.ProductKeyInput = productKeys[0];
                base.OnExecute(parameter);
                return;
            }

            // Several keys are handed to the dialog, one per line; the input is cleared once the
            // dialog is closed.
            var dialogViewModel = mViewModelFactory.CreateMultipleLicenceKeysEntryDialogViewModel(mProductKeyActivationViewModel);
            dialogViewModel.ProductKeysText = string.Join(Environment.NewLine, productKeys);
            mDialogPresenter.ShowDialog(dialogViewModel);

            mProductKeyActivationViewModel.ProductKeyInput = "";
        }
    }
}
