/*
 * Backs the step for activating another workstation. It has a path label, a command to import that
 * workstation's activation request file, and a cancel command; code outside this class assigns all
 * of them after construction.
 */
using FenvaRia.Licensing.Common.DataTemplates;
using FenvaRia.Licensing.Common.ViewModels;
using FenvaRia.Licensing.Wizard.Helper.Commands;
using FenvaRia.Licensing.Wizard.Resources;
using FenvaRia.Licensing.Wizard.ViewModels.Interfaces;
using System.Windows.Input;

namespace FenvaRia.Licensing.Wizard.ViewModels
{
	[ViewModel(nameof(Helper.Enums.ProductActivationKeys.AnotherWorkstationActivation))]
	public class AnotherWorkstationActivationViewModel
		: ViewModelBase,
			IAnotherWorkstationActivationViewModel
	{
		/// <summary>
		/// The path is two segments, the activation label and the another-workstation label, joined
		/// by the navigation separator.
		/// </summary>
		private string mPath = StringResources.NavigationActivation + StringResources.NavigationSeparator + StringResources.NavigationAnotherWorkstation;
		/// <summary>
		/// There is no equality check, so every set notifies bindings.
		/// </summary>
		public string Path { get => this.mPath; set { this.mPath = value; OnPropertyChanged(nameof(this.Path)); } }
		public ICommand ImportActivationRequestFileCommand { get; set; }
		public CancelNavigationCommand CancelCommand { get; set; }
	}
}
