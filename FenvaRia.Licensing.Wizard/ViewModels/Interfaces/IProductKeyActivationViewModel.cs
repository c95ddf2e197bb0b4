/*
 * Shared state for product key entry: the typed key, the listed keys with their selection, and the
 * add, remove and activation process hooks.
 */
using System.Collections.Generic;
using System.Windows.Input;
using FenvaRia.Core.Licensing.Activation.Models.ProductKey;

namespace FenvaRia.Licensing.Wizard.ViewModels.Interfaces
{
    public interface IProductKeyActivationViewModel
    {
        /// <summary>
        /// The add and remove commands replace this sequence wholesale through the setter instead
        /// of editing it in place.
        /// </summary>
        IEnumerable<ProductKeyInformation> ProductKeysInformationCollection { get; set; }
        IList<ProductKeyInformation> SelectedProductKeysInformation { get; }
        string ProductKeyInput { get; set; }

        IActivationProcessViewModel ActivationProcessViewModel { get; set; }

        ICommand AddProductKeyCommand { get; set; }
        ICommand RemoveProductKeyCommand { get; set; }
    }
}
