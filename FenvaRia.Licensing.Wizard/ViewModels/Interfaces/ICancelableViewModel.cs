/*
 * Gives a screen a cancel command typed as the concrete CancelNavigationCommand.
 */
using FenvaRia.Licensing.Wizard.Helper.Commands;

namespace FenvaRia.Licensing.Wizard.ViewModels.Interfaces
{
    public interface ICancelableViewModel
    {
        CancelNavigationCommand CancelCommand { get; set; }
    }
}
