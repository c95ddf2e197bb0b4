/*
 * A cancelable offline screen for this workstation with commands to generate an activation request
 * file and to import a response file.
 */
using System.Windows.Input;

namespace FenvaRia.Licensing.Wizard.ViewModels.Interfaces
{
    public interface IOfflineThisWorkstationActivationViewModel : IPathableViewModel, ICancelableViewModel
    {
        ICommand GenerateActivationRequestFileCommand { get; set; }
        ICommand ImportActivationResponseFileCommand { get; set; }
    }
}
