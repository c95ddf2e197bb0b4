/*
 * The home screen: a header, the license list view model, and the command that toggles that list's
 * extended mode.
 */
using System.Windows.Input;

namespace FenvaRia.Licensing.Wizard.ViewModels.Interfaces
{
    public interface IHomeViewModel : IPathableViewModel
    {
        ILicenseInformationListViewModel LicenseInformationListViewModel { get; set; }
        ICommand SwitchTableCommand { get; set; }
        string Header { get; set; }
    }
}
