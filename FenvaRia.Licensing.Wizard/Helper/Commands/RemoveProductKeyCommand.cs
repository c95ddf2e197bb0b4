/*
 * Removes the selected product keys from the shared product key view model's list. The command is
 * enabled only while at least one key is selected.
 */
using System.Linq;
using FenvaRia.Core.Licensing.Activation.Models.ProductKey;
using FenvaRia.Licensing.Common.Commands;
using FenvaRia.Licensing.Wizard.ViewModels.Interfaces;

namespace FenvaRia.Licensing.Wizard.Helper.Commands
{
    public class RemoveProductKeyCommand  : CommandBase
    {
        private readonly IProductKeyActivationViewModel mProductKeyActivationViewModel;

        public RemoveProductKeyCommand(IProductKeyActivationViewModel productKeyActivationViewModel)
        {
            mProductKeyActivationViewModel = productKeyActivationViewModel;
        }

        protected override void OnExecute(object parameter)
        {
            var selectedKeys = mProductKeyActivationViewModel.SelectedProductKeysInformation;
            // The removal works on a copy, so the view model's sequence is not changed while
            // RemoveAll walks the list. The copy is assigned back afterwards.
            var productKeysInformationCollection = mProductKeyActivationViewModel.ProductKeysInformationCollection.ToList();
            
            // Every entry that the selection's Contains finds is dropped. For example, with [A, B,
            // C] listed and [B] selected, the result is [A, C].
            productKeysInformationCollection.RemoveAll(productKeyInformation => selectedKeys.Contains(productKeyInformation));
            
            mProductKeyActivationViewModel.ProductKeysInformationCollection = productKeysInformationCollection;
        }

        protected override bool OnCanExecute(object parameter)
        {
            return mProductKeyActivationViewModel.SelectedProductKeysInformation.Any();
        }
    }
}
