/*
 * Switches the main window to the activation screen by assigning a view model from the factory
 * straight to the main window view model's current view, rather than publishing a navigation
 * message.
 */
using FenvaRia.Licensing.Common.Commands;
using FenvaRia.Licensing.Wizard.Helper.Factory;
using FenvaRia.Licensing.Wizard.ViewModels.Interfaces;

namespace FenvaRia.Licensing.Wizard.Helper.Commands
{
    public class ActivationNavigationCommand : CommandBase
    {
        private readonly IViewModelFactory mViewModelFactory;
        private readonly IMainWindowViewModel mMainWindowViewModel;

        public ActivationNavigationCommand(IViewModelFactory viewModelFactory,
            IMainWindowViewModel mainWindowViewModel)
        {
            mViewModelFactory = viewModelFactory;
            mMainWindowViewModel = mainWindowViewModel;
        }

        /// <summary>
        /// The command is refused while the license manager is flagged as unavailable. The home
        /// navigation command checks the same flag.
        /// </summary>
        protected override bool OnCanExecute(object parameter)
        {
            return !mMainWindowViewModel.IsLicenseManagerNotAvailable;
        }

        protected override void OnExecute(object parameter)
        {
            mMainWindowViewModel.CurrentViewModel = mViewModelFactory.CreateActivationViewModel();
        }
    }
}
