/*
 * Backs offline activation on this workstation. It has commands to generate an activation request
 * file and to import the activation response, plus a path label and a cancel command, all supplied
 * from outside.
 */
using FenvaRia.Licensing.Common.DataTemplates;
using FenvaRia.Licensing.Common.ViewModels;
using FenvaRia.Licensing.Wizard.Helper.Commands;
using FenvaRia.Licensing.Wizard.Resources;
using FenvaRia.Licensing.Wizard.ViewModels.Interfaces;
using System.Windows.Input;

namespace FenvaRia.Licensing.Wizard.ViewModels
{
	[ViewModel(nameof(Helper.Enums.ActivationProcess.OfflineThisWorkstationActivation))]
	public class OfflineThisWorkstationActivationViewModel
		: ViewModelBase,
			IOfflineThisWorkstationActivationViewModel
	{
		/// <summary>
		/// The path is a single segment, the offline activation label, while the sibling screens
		/// join several labels with the separator.
		/// </summary>
		private string mPath = StringResources.NavigationOfflineActivation;
		public ICommand GenerateActivationRequestFileCommand { get; set; }
		public ICommand ImportActivationResponseFileCommand { get; set; }
		public string Path { get => this.mPath; set { this.mPath = value; OnPropertyChanged(nameof(this.Path)); } }
		public CancelNavigationCommand CancelCommand { get; set; }
	}
}
