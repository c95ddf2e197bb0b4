/*
 * Toggles the license list of a concrete home view model between extended and not extended; each
 * run flips IsExtended.
 */
using FenvaRia.Licensing.Common.Commands;
using FenvaRia.Licensing.Wizard.ViewModels;

namespace FenvaRia.Licensing.Wizard.Helper.Commands
{
    public class SwitchTableCommand : CommandBase
    {
        private readonly HomeViewModel mHomeViewModel;

        public SwitchTableCommand(HomeViewModel viewModel)
        {
            mHomeViewModel = viewModel;
        }

        protected override void OnExecute(object parameter)
        {
            mHomeViewModel.LicenseInformationListViewModel.IsExtended =
                !mHomeViewModel.LicenseInformationListViewModel.IsExtended;
        }
    }
}
