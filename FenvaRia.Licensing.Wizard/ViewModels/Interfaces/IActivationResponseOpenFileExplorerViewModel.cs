/*
 * A cancelable screen with a path that offers a file explorer view model and a command that
 * navigates to the another-workstation activation screen.
 */
using System.Windows.Input;

namespace FenvaRia.Licensing.Wizard.ViewModels.Interfaces
{
    public interface IActivationResponseOpenFileExplorerViewModel : IPathableViewModel, ICancelableViewModel
    {
        IOpenFileExplorerViewModel OpenFileExplorer { get; set; }
        ICommand AnotherWorkstationActivationNavigationCommand { get; set; }
    }
}
