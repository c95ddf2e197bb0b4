/*
 * Backs the this-workstation step of activation. It offers navigation commands to the online and
 * offline variants plus cancel, and has a two-segment path label; the commands are assigned from
 * outside.
 */
using FenvaRia.Licensing.Common.DataTemplates;
using FenvaRia.Licensing.Common.ViewModels;
using FenvaRia.Licensing.Wizard.Helper.Commands;
using FenvaRia.Licensing.Wizard.Resources;
using FenvaRia.Licensing.Wizard.ViewModels.Interfaces;
using System.Windows.Input;

namespace FenvaRia.Licensing.Wizard.ViewModels
{
	[ViewModel(nameof(Helper.Enums.ActivationProcess.ThisWorkstationActivation))]
	public class ThisWorkstationActivationViewModel
		: ViewModelBase,
			IThisWorkstationActivationViewModel
	{
		/// <summary>
		/// Joins the activation and this-workstation labels with the separator. The online
		/// this-workstation screen extends this same prefix with a third segment.
		/// </summary>
		private string mPath = StringResources.NavigationActivation + StringResources.NavigationSeparator + StringResources.NavigationThisWorkstation;
		/// <summary>
		/// Notifies on every set, even when the value is unchanged.
		/// </summary>
		public string Path { get => this.mPath; set { this.mPath = value; OnPropertyChanged(nameof(this.Path)); } }
		public ICommand OnlineThisWorkstationActivationNavigationCommand { get; set; }
		public ICommand OfflineThisWorkstationActivationNavigationCommand { get; set; }
		public CancelNavigationCommand CancelCommand { get; set; }
	}
}
