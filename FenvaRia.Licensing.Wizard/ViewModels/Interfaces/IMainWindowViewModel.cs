/*
 * Main window state: the title, the manual link, the current screen, and the navigation, about and
 * manual commands.
 */
using System.Windows.Input;
using FenvaRia.Licensing.Common.Commands;

namespace FenvaRia.Licensing.Wizard.ViewModels.Interfaces
{
    public interface IMainWindowViewModel
    {
        /// <summary>
        /// The activation and home navigation commands refuse to run while this flag is true.
        /// </summary>
        bool IsLicenseManagerNotAvailable { get; set; }
        string WindowTitle { get; }
        string ManualLink { get; }
        /// <summary>
        /// Typed as IPathableViewModel, so any screen assigned here must implement Path.
        /// </summary>
        IPathableViewModel CurrentViewModel { get; set; }
        ICommand ActivationNavigateCommand { get; set; }
        ICommand HomeNavigateCommand { get; set; }
        ICommand OpenAboutDialogCommand { get; set; }
        ICommand OpenManualCommand { get; set; }
    }
}
