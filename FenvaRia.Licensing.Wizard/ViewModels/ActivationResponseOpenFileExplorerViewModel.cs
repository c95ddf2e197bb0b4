using FenvaRia.Licensing.Common.DataTemplates;
using FenvaRia.Licensing.Common.ViewModels;
using FenvaRia.Licensing.Wizard.Helper;
using FenvaRia.Licensing.Wizard.Helper.Commands;
using FenvaRia.Licensing.Wizard.Resources;
using FenvaRia.Licensing.Wizard.ViewModels.Interfaces;
using System.Windows.Input;

namespace FenvaRia.Licensing.Wizard.ViewModels
{
	/// <summary>
	/// Page shown after the activation response file was written; opens the folder holding it and
	/// offers the activation of the next workstation.
	/// </summary>
	[ViewModel(ViewNames.ActivationResponseOpenFileExplorer)]
	public class ActivationResponseOpenFileExplorerViewModel
		: ViewModelBase,
			IActivationResponseOpenFileExplorerViewModel
	{
		/// <summary>
		/// Same trail as the another-workstation pages.
		/// </summary>
		private string mPath = StringResources.NavigationActivation + StringResources.NavigationSeparator + StringResources.NavigationAnotherWorkstation;
		/// <summary>
		/// Navigation trail shown above the page.
		/// </summary>
		public string Path { get => this.mPath; set { this.mPath = value; OnPropertyChanged(nameof(this.Path)); } }
		/// <summary>
		/// Part of the page that opens the folder of the response file.
		/// </summary>
		public IOpenFileExplorerViewModel OpenFileExplorer { get; set; }
		/// <summary>
		/// Starts over with the request file of the next workstation.
		/// </summary>
		public ICommand AnotherWorkstationActivationNavigationCommand { get; set; }
		/// <summary>
		/// Returns to the home page.
		/// </summary>
		public CancelNavigationCommand CancelCommand { get; set; }
	}
}
