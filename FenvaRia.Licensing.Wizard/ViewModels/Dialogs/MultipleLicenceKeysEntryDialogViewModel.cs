/*
 * Backs the dialog in which several product keys are pasted, one per line. Add checks the keys'
 * form and duplicates, looks the rest up at the entitlement service and appends the keys found to
 * the activation list; every rejected or invalid key is shown with its reason, with a summary of
 * how many keys were added and how many were invalid. The rejected keys can be copied to the
 * clipboard. Close is the dialog's cancel action.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Input;
using FenvaRia.Core.Licensing.Activation.ExternalServices;
using FenvaRia.Core.Licensing.Activation.ExternalServices.Ems;
using FenvaRia.Core.Licensing.Activation.ExternalServices.Hasp;
using FenvaRia.Licensing.Common.Commands;
using FenvaRia.Licensing.Common.DataTemplates;
using FenvaRia.Licensing.Common.Dialogs;
using FenvaRia.Licensing.Common.PubSub;
using FenvaRia.Licensing.Common.ViewModels;
using FenvaRia.Licensing.Wizard.Helper;
using FenvaRia.Licensing.Wizard.Helper.Factory;
using FenvaRia.Licensing.Wizard.Helper.Message;
using FenvaRia.Licensing.Wizard.Resources;
using FenvaRia.Licensing.Wizard.ViewModels.Interfaces;

namespace FenvaRia.Licensing.Wizard.ViewModels.Dialogs
{
    [ViewModel(ViewNames.MultipleLicenceKeysEntryDialog)]
    public class MultipleLicenceKeysEntryDialogViewModel : ViewModelBase, IDialogViewModel
    {
        #region private fields

        private readonly IProductKeyActivationViewModel mProductKeyActivationViewModel;
        private readonly IViewModelFactory mViewModelFactory;
        private readonly IMessageBroker mMessageBroker;
        private readonly IDialogPresenter mDialogPresenter;
        private readonly IEmsNegotiator mEmsNegotiator;
        private readonly IHaspNegotiator mHaspNegotiator;
        private readonly string mDialogTitle = StringResources.WindowMultipleLicenceKeysEntryDialogView_PasteProductKeys;

        private string mProductKeysText = "";
        private IList<InvalidKeyDescription> mInvalidKeys = new List<InvalidKeyDescription>();
        private string mSummary = "";

        #endregion

        #region public methods

        /// <summary>
        /// Initializes the dialog for the activation list it fills.
        /// </summary>
        public MultipleLicenceKeysEntryDialogViewModel(
            IProductKeyActivationViewModel productKeyActivationViewModel,
            IViewModelFactory viewModelFactory,
            IMessageBroker messageBroker,
            IDialogPresenter dialogPresenter,
            IEmsNegotiator emsNegotiator,
            IHaspNegotiator haspNegotiator)
        {
            mProductKeyActivationViewModel = productKeyActivationViewModel;
            mViewModelFactory = viewModelFactory;
            mMessageBroker = messageBroker;
            mDialogPresenter = dialogPresenter;
            mEmsNegotiator = emsNegotiator;
            mHaspNegotiator = haspNegotiator;

            AddCommand = new RelayCommand(OnAddExecute, obj => !string.IsNullOrWhiteSpace(ProductKeysText));
            CopyToClipboardCommand = new RelayCommand(OnCopyToClipboardExecute, obj => InvalidKeys.Any());
        }

        #endregion

        #region public properties

        /// <summary>
        /// Occurs when the dialog should close.
        /// </summary>
        public event EventHandler Closing;

        /// <summary>
        /// Gets the dialog title.
        /// </summary>
        public string DialogTitle
        {
            get { return mDialogTitle; }
        }

        /// <summary>
        /// Gets the dialog actions: Add, Copy to clipboard and Close (the cancel action).
        /// </summary>
        public IEnumerable<ActionItem> Actions
        {
            get
            {
                yield return new ActionItem(AddCommand, StringResources.WindowMultipleLicenceKeysEntryDialogView_Add)
                {
                    ActionType = ActionType.Default
                };
                yield return new ActionItem(CopyToClipboardCommand,
                    StringResources.WindowMultipleLicenceKeysEntryDialogView_CopyToClipboard);
                yield return new ActionItem(obj => InvokeClosing(),
                    StringResources.WindowMultipleLicenceKeysEntryDialogView_Close)
                {
                    ActionType = ActionType.Cancel
                };
            }
        }

        /// <summary>
        /// Gets or sets the pasted product keys, one per line.
        /// </summary>
        public string ProductKeysText
        {
            get { return mProductKeysText; }
            set { mProductKeysText = value; OnPropertyChanged(nameof(ProductKeysText)); }
        }

        /// <summary>
        /// Gets the keys of the last Add that were rejected or found invalid, each with its reason.
        /// </summary>
        public IList<InvalidKeyDescription> InvalidKeys
        {
            get { return mInvalidKeys; }
            private set { mInvalidKeys = value; OnPropertyChanged(nameof(InvalidKeys)); }
        }

        /// <summary>
        /// Gets the summary of the last Add: keys added and keys invalid; empty before the first Add.
        /// </summary>
        public string Summary
        {
            get { return mSummary; }
            private set { mSummary = value; OnPropertyChanged(nameof(Summary)); }
        }

        /// <summary>
        /// Gets the command that checks, looks up and appends the pasted keys.
        /// </summary>
        public ICommand AddCommand { get; }

        /// <summary>
        /// Gets the command that copies the rejected keys with their reasons to the clipboard.
        /// </summary>
        public ICommand CopyToClipboardCommand { get; }

        #endregion

        #region private methods

        private void OnAddExecute(object parameter)
        {
            var productKeys = ProductKeysText
                .Split(StringHelper.Separators.ToArray(), StringSplitOptions.RemoveEmptyEntries)
                .Select(productKey => productKey.Trim())
                .Where(productKey => productKey.Length > 0)
                .ToList();

            var rejectedKeys = new List<InvalidKeyDescription>();
            productKeys = CheckProductKeysForInvalidFormat(productKeys, rejectedKeys);
            productKeys = CheckProductKeysForDuplicates(productKeys, rejectedKeys);

            // The lookup runs under a progress indicator, because it contacts the key runtime and
            // the entitlement service; any error is published as a message.
            mDialogPresenter.InitProgress(StringResources.BusyIndicatorLoadProductKeyInformation).Run(() =>
            {
                try
                {
                    if (!mHaspNegotiator.IsCurrentVersionSupported())
                    {
                        mDialogPresenter.ShowDialog(mViewModelFactory.CreateNotSupportedVersionDialogViewModel());
                        return;
                    }

                    IEnumerable<InvalidKeyDescription> invalidKeys;
                    var productKeysInformation = mEmsNegotiator
                        .GetMultipleProductKeysInformations(productKeys, out invalidKeys).ToList();

                    mProductKeyActivationViewModel.ProductKeysInformationCollection = mProductKeyActivationViewModel
                        .ProductKeysInformationCollection.Concat(productKeysInformation).ToList();

                    InvalidKeys = rejectedKeys.Concat(invalidKeys).ToList();
                    Summary = StringResources.MultipleLicenceKeysEntryDialogViewModel_Summary + Environment.NewLine +
                              string.Format(StringResources.MultipleLicenceKeysEntryDialogViewModel_SuccessfullyAddedKeys,
                                  productKeysInformation.Count) + Environment.NewLine +
                              string.Format(StringResources.MultipleLicenceKeysEntryDialogViewModel_InvalidKeys,
                                  InvalidKeys.Count);
                    ProductKeysText = "";
                }
                catch (Exception ex)
                {
                    mMessageBroker.Publish(new ExceptionMessage(ex));
                }
            });
        }

        /// <summary>
        /// Returns the keys in the product-key form (a GUID, 8-4-4-4-12 hex digits); the others are
        /// added to the rejected keys.
        /// </summary>
        private static List<string> CheckProductKeysForInvalidFormat(IEnumerable<string> productKeys,
            IList<InvalidKeyDescription> rejectedKeys)
        {
            var validKeys = new List<string>();
            foreach (var productKey in productKeys)
            {
                if (Guid.TryParseExact(productKey, "D", out _))
                    validKeys.Add(productKey);
                else
                    rejectedKeys.Add(new InvalidKeyDescription(productKey,
                        StringResources.MultipleLicenceKeysEntryDialogViewModel_CheckProductKeysForInvalidFormat_Invalid_Format));
            }

            return validKeys;
        }

        /// <summary>
        /// Returns the keys neither repeated in the input nor already listed; the others are added
        /// to the rejected keys.
        /// </summary>
        private List<string> CheckProductKeysForDuplicates(IEnumerable<string> productKeys,
            IList<InvalidKeyDescription> rejectedKeys)
        {
            var knownKeys = new HashSet<string>(
                mProductKeyActivationViewModel.ProductKeysInformationCollection.Select(x => x.ProductKey));
            var uniqueKeys = new List<string>();
            foreach (var productKey in productKeys)
            {
                if (knownKeys.Add(productKey))
                    uniqueKeys.Add(productKey);
                else
                    rejectedKeys.Add(new InvalidKeyDescription(productKey,
                        StringResources.MultipleLicenceKeysEntryDialogViewModel_CheckProductKeysForDuplicates_Duplicate_Key));
            }

            return uniqueKeys;
        }

        private void OnCopyToClipboardExecute(object parameter)
        {
            var text = string.Join(Environment.NewLine, InvalidKeys.Select(invalidKey =>
                string.Format(StringResources.MultipleLicenceKeysEntryDialogViewModel_OnCopyToClipboardExecute_Product_Key_Error,
                    invalidKey.InvalidKey, invalidKey.ProblemDescription)));

            try
            {
                Clipboard.SetText(text);
            }
            catch (ExternalException)
            {
                mDialogPresenter.MessageBox(
                    StringResources.MultipleLicenceKeysEntryDialogViewModel_ClipboardCurrentlyNotAccessible,
                    DialogTitle, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        private void InvokeClosing()
        {
            Closing?.Invoke(this, EventArgs.Empty);
        }

        #endregion
    }
}
