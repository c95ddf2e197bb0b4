/*
 * Backs the offline step for another workstation. It exposes the product key list view model and
 * the home view model as bindable properties, together with a fixed path label and a cancel
 * command. Both referenced view models come in only through their setters; nothing in this class
 * creates them.
 */
using FenvaRia.Licensing.Common.DataTemplates;
using FenvaRia.Licensing.Common.ViewModels;
using FenvaRia.Licensing.Wizard.Helper.Commands;
using FenvaRia.Licensing.Wizard.Resources;
using FenvaRia.Licensing.Wizard.ViewModels.Interfaces;

namespace FenvaRia.Licensing.Wizard.ViewModels
{
	[ViewModel(nameof(Helper.Enums.OfflineActivation.OfflineAnotherWorkstationActivation))]
	public class OfflineAnotherWorkstationActivationViewModel
		: ViewModelBase,
			IOfflineAnotherWorkstationActivationViewModel
	{
		private IProductKeyActivationViewModel mProductKeyActivationViewModel;
		private IHomeViewModel mHomeViewModel;
		/// <summary>
		/// This is the same two-segment path composition as AnotherWorkstationActivationViewModel,
		/// so both screens show the same path.
		/// </summary>
		private string mPath = StringResources.NavigationActivation + StringResources.NavigationSeparator + StringResources.NavigationAnotherWorkstation;
		/// <summary>
		/// Notifies on every set, including when the current instance is assigned again.
		/// </summary>
		public IProductKeyActivationViewModel ProductKeyActivationViewModel { get => this.mProductKeyActivationViewModel; set { this.mProductKeyActivationViewModel = value; OnPropertyChanged(nameof(this.ProductKeyActivationViewModel)); } }
		/// <summary>
		/// Returns early when the identical instance is set again, so bindings hear only of a real
		/// change of reference. Two equal but distinct objects still count as a change.
		/// </summary>
		public IHomeViewModel HomeViewModel { get => this.mHomeViewModel; set { if (object.ReferenceEquals(value, this.mHomeViewModel)) { return; } this.mHomeViewModel = value; OnPropertyChanged(nameof(this.HomeViewModel)); } }
		public string Path { get => this.mPath; set { this.mPath = value; OnPropertyChanged(nameof(this.Path)); } }
		public CancelNavigationCommand CancelCommand { get; set; }
	}
}
