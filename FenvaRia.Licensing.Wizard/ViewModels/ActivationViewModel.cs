/*
 * Holds the state behind the first activation step. It has a path label and settable commands that
 * move to this-workstation activation, move to another-workstation activation, or cancel. The
 * commands stay null until code outside this class assigns them.
 */
using FenvaRia.Licensing.Common.DataTemplates;
using FenvaRia.Licensing.Common.ViewModels;
using FenvaRia.Licensing.Wizard.Helper.Commands;
using FenvaRia.Licensing.Wizard.Resources;
using FenvaRia.Licensing.Wizard.ViewModels.Interfaces;
using System.Windows.Input;

namespace FenvaRia.Licensing.Wizard.ViewModels
{
	/// <summary>
	/// The key is taken with nameof from the Activation enum member, so renaming that member also
	/// renames the key string.
	/// </summary>
	[ViewModel(nameof(Helper.Enums.ProductActivationKeys.Activation))]
	public class ActivationViewModel : ViewModelBase, IActivationViewModel
	{
		private string mPath = StringResources.NavigationActivation;
		public ICommand AnotherWorkstationActivationNavigationCommand { get; set; }
		public ICommand ThisWorkstationActivationNavigationCommand { get; set; }
		/// <summary>
		/// The setter raises PropertyChanged on every assignment, even when the new value equals
		/// the old one.
		/// </summary>
		public string Path { get => mPath; set { mPath = value; OnPropertyChanged(nameof(Path)); } }
		public CancelNavigationCommand CancelCommand { get; set; }
	}
}
