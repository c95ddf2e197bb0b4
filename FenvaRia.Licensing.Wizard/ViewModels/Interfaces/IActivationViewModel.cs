/*
 * The cancelable activation screen, offering commands to choose activation of this workstation or
 * of another one.
 */
using System.Windows.Input;

namespace FenvaRia.Licensing.Wizard.ViewModels.Interfaces
{
    public interface IActivationViewModel : IPathableViewModel, ICancelableViewModel
    {
        ICommand AnotherWorkstationActivationNavigationCommand { get; set; }
        ICommand ThisWorkstationActivationNavigationCommand { get; set; }
    }
}
