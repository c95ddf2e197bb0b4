using FenvaRia.Licensing.Common.DataTemplates;
using FenvaRia.Licensing.Common.ViewModels;
using FenvaRia.Licensing.Wizard.Helper;
using FenvaRia.Licensing.Wizard.Helper.Commands;
using FenvaRia.Licensing.Wizard.Resources;
using FenvaRia.Licensing.Wizard.ViewModels.Interfaces;

namespace FenvaRia.Licensing.Wizard.ViewModels
{
	/// <summary>
	/// Page shown after the activation request file was written; opens the folder holding it.
	/// </summary>
	[ViewModel(ViewNames.ActivationRequestOpenFileExplorer)]
	public class ActivationRequestOpenFileExplorerViewModel
		: ViewModelBase,
			IActivationRequestOpenFileExplorerViewModel
	{
		/// <summary>
		/// Same trail as the offline page the request file was generated on.
		/// </summary>
		private string mPath = StringResources.NavigationOfflineActivation;
		/// <summary>
		/// Navigation trail shown above the page.
		/// </summary>
		public string Path { get => this.mPath; set { this.mPath = value; OnPropertyChanged(nameof(this.Path)); } }
		/// <summary>
		/// Part of the page that opens the folder of the request file.
		/// </summary>
		public IOpenFileExplorerViewModel OpenFileExplorer { get; set; }
		/// <summary>
		/// Returns to the home page.
		/// </summary>
		public CancelNavigationCommand CancelCommand { get; set; }
	}
}
