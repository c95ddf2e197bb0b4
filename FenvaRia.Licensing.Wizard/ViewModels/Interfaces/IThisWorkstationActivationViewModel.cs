/*
 * A cancelable screen for this workstation that offers commands to go to online or offline
 * activation.
 */
using System.Windows.Input;

namespace FenvaRia.Licensing.Wizard.ViewModels.Interfaces
{
    public interface IThisWorkstationActivationViewModel : IPathableViewModel, ICancelableViewModel
    {
        ICommand OnlineThisWorkstationActivationNavigationCommand { get; set; }
        ICommand OfflineThisWorkstationActivationNavigationCommand { get; set; }
    }
}
