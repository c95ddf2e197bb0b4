/*
 * A cancelable screen for another workstation with a command to import an activation request file.
 */
using System.Windows.Input;

namespace FenvaRia.Licensing.Wizard.ViewModels.Interfaces
{
    public interface IAnotherWorkstationActivationViewModel : IPathableViewModel, ICancelableViewModel
    {
        ICommand ImportActivationRequestFileCommand { get; set; }
    }
}
