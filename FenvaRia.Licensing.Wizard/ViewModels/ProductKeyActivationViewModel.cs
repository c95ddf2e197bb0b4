/*
 * Manages the product key list used during activation. A source sequence of key information is
 * copied into an observable collection for display, next to the typed key input, the selected key
 * and the add and remove commands. Setting ProductKeysInformationCollection stores the sequence
 * and then rebuilds the observable collection on the application's dispatcher, so that setter can
 * be called from a non-UI thread. Both collections are created in the constructor.
 */
using FenvaRia.Core.Licensing.Activation.Models.ProductKey;
using FenvaRia.Licensing.Common.DataTemplates;
using FenvaRia.Licensing.Common.ViewModels;
using FenvaRia.Licensing.Wizard.ViewModels.Interfaces;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace FenvaRia.Licensing.Wizard.ViewModels
{
	[ViewModel(nameof(Helper.Enums.ProductActivationKeys.ProductKeyActivationView))]
	public class ProductKeyActivationViewModel : ViewModelBase, IProductKeyActivationViewModel
	{
		private string mPath;
		private string mProductKeyInput;
		private ILicensedObjectViewModel mSelectedProductKey;
		private IEnumerable<ProductKeyInformation> mProductKeysInformation;
		/// <summary>
		/// Creates both collections up front so that the rebuild and any bindings start from empty
		/// lists, not null.
		/// </summary>
		public ProductKeyActivationViewModel()
		{
			ProductKeysInformation = new ObservableCollection<ProductKeyInformation>();
			SelectedProductKeysInformation = new List<ProductKeyInformation>();
		}
		public string Path { get => this.mPath; set { this.mPath = value; OnPropertyChanged(nameof(this.Path)); } }
		/// <summary>
		/// Clears and refills the bound collection from the source sequence, then raises
		/// PropertyChanged for it. The source setter runs this through the dispatcher.
		/// </summary>
		private void UpdateProductKeysObservableCollection()
		{
			ProductKeysInformation.Clear();

			if (ProductKeysInformationCollection != null)
				foreach (var productKeyInformation in ProductKeysInformationCollection)
					ProductKeysInformation.Add(productKeyInformation);

			OnPropertyChanged(nameof(ProductKeysInformation));
		}

		public ObservableCollection<ProductKeyInformation> ProductKeysInformation { get; set; }
		public IList<ProductKeyInformation> SelectedProductKeysInformation { get; set; }
		public IEnumerable<ProductKeyInformation> ProductKeysInformationCollection
		{
			// Never returns null: an unset or null source reads as a new empty list. For example,
			// setting null and then rebuilding leaves the displayed collection empty.
			get => mProductKeysInformation ?? new List<ProductKeyInformation>();
			set
			{
				this.mProductKeysInformation = value;
				// Invoke blocks the caller until the rebuild finishes on the dispatcher thread, so
				// the displayed list matches the stored sequence when the setter returns. This
				// needs a running Application; if Application.Current is null, this line throws.
				Application.Current.Dispatcher.Invoke(UpdateProductKeysObservableCollection);
			}
		}
		public ILicensedObjectViewModel SelectedProductKey
		{
			get => this.mSelectedProductKey;
			set
			{
				this.mSelectedProductKey = value;
				OnPropertyChanged(nameof(this.SelectedProductKey));
			}
		}
		public string ProductKeyInput { get => this.mProductKeyInput; set { this.mProductKeyInput = value; OnPropertyChanged(nameof(this.ProductKeyInput)); } }
		public IActivationProcessViewModel ActivationProcessViewModel { get; set; }
		public ICommand AddProductKeyCommand { get; set; }
		public ICommand RemoveProductKeyCommand { get; set; }
	}
}
