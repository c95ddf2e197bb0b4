/*
 * Returns the main window to the home screen by assigning a home view model from the factory
 * directly as the current view. The command is refused while the license manager is flagged as
 * unavailable.
 */
using FenvaRia.Licensing.Common.Commands;
using FenvaRia.Licensing.Wizard.Helper.Factory;
using FenvaRia.Licensing.Wizard.ViewModels.Interfaces;

namespace FenvaRia.Licensing.Wizard.Helper.Commands
{
    public class HomeNavigationCommand : CommandBase
    {
        private readonly IViewModelFactory mViewModelFactory;
        private readonly IMainWindowViewModel mMainWindowViewModel;

        public HomeNavigationCommand(IViewModelFactory viewModelFactory, IMainWindowViewModel mainWindowViewModel)
        {
            mViewModelFactory = viewModelFactory;
            mMainWindowViewModel = mainWindowViewModel;
        }
        
        /// <summary>
        /// This check uses the same availability flag as activation navigation, so the two commands
        /// are blocked and unblocked together.
        /// </summary>
        protected override bool OnCanExecute(object parameter)
        {
            return !mMainWindowViewModel.IsLicenseManagerNotAvailable;
        }

        protected override void OnExecute(object parameter)
        {
            mMainWindowViewModel.CurrentViewModel = mViewModelFactory.CreateHomeViewModel();
        }
    }
}
