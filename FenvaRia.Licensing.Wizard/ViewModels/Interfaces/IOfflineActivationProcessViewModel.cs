/*
 * Adds a file path, and a command to browse for it, to the activation process view model.
 */
using System.Windows.Input;

namespace FenvaRia.Licensing.Wizard.ViewModels.Interfaces
{
    public interface IOfflineActivationProcessViewModel : IActivationProcessViewModel
    {
        string FilePath { get; set; }
        ICommand BrowseFilePathCommand { get; set; }
    }
}
