/*
 * Backs online activation on this workstation by combining the product key list view model, the
 * home view model, a path label and a cancel command. The two view models are assigned from
 * outside, and each assignment is announced to bindings.
 */
using FenvaRia.Licensing.Common.DataTemplates;
using FenvaRia.Licensing.Common.ViewModels;
using FenvaRia.Licensing.Wizard.Helper.Commands;
using FenvaRia.Licensing.Wizard.Resources;
using FenvaRia.Licensing.Wizard.ViewModels.Interfaces;

namespace FenvaRia.Licensing.Wizard.ViewModels
{
	[ViewModel(nameof(Helper.Enums.OnlineActivation.OnlineThisWorkstationActivation))]
	public class OnlineThisWorkstationActivationViewModel
		: ViewModelBase,
			IOnlineThisWorkstationActivationViewModel
	{
		private IHomeViewModel mHomeViewModel;
		private IProductKeyActivationViewModel mProductKeyActivationViewModel;
		/// <summary>
		/// Three labels (activation, this workstation, online) are joined by the separator twice,
		/// making this the deepest path among these screens.
		/// </summary>
		private string mPath = StringResources.NavigationActivation + StringResources.NavigationSeparator + StringResources.NavigationThisWorkstation + StringResources.NavigationSeparator + StringResources.NavigationOnline;
		/// <summary>
		/// Notifies on every set, including when the current instance is assigned again.
		/// </summary>
		public IProductKeyActivationViewModel ProductKeyActivationViewModel { get => this.mProductKeyActivationViewModel; set
			{
				this.mProductKeyActivationViewModel = value;
				OnPropertyChanged(nameof(this.ProductKeyActivationViewModel));
			}
		}
		/// <summary>
		/// Skips notification when the identical instance is set again; reference identity decides
		/// this, not Equals.
		/// </summary>
		public IHomeViewModel HomeViewModel { get => this.mHomeViewModel; set { if (object.ReferenceEquals(value, this.mHomeViewModel)) { return; } this.mHomeViewModel = value; OnPropertyChanged(nameof(this.HomeViewModel)); } }
		public string Path { get => this.mPath; set { this.mPath = value; OnPropertyChanged(nameof(this.Path)); } }
		public CancelNavigationCommand CancelCommand { get; set; }
	}
}
