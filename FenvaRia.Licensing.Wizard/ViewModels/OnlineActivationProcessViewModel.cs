/*
 * A minimal online activation step that carries only the activate command. It does not derive from
 * ViewModelBase, so it raises no property-change notifications.
 */
using FenvaRia.Licensing.Common.DataTemplates;
using FenvaRia.Licensing.Wizard.ViewModels.Interfaces;
using System.Windows.Input;

namespace FenvaRia.Licensing.Wizard.ViewModels
{
	[ViewModel(nameof(Helper.Enums.ActivationProcess.OnlineActivationProcess))]
	public class OnlineActivationProcessViewModel : IActivationProcessViewModel
	{
		public ICommand ActivateProductKeyCommand { get; set; }
	}
}
