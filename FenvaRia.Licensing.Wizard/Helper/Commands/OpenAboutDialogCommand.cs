using FenvaRia.Licensing.Common.Commands;
using FenvaRia.Licensing.Common.Dialogs;
using FenvaRia.Licensing.Wizard.Helper.Factory;

namespace FenvaRia.Licensing.Wizard.Helper.Commands
{
    /// <summary>
    /// Shows the About dialog.
    /// </summary>
    public class OpenAboutDialogCommand : CommandBase
    {
        private readonly IDialogPresenter mDialogPresenter;
        private readonly IViewModelFactory mViewModelFactory;

        /// <summary>
        /// Creates the command.
        /// </summary>
        public OpenAboutDialogCommand(IDialogPresenter dialogPresenter, IViewModelFactory viewModelFactory)
        {
            mDialogPresenter = dialogPresenter;
            mViewModelFactory = viewModelFactory;
        }

        /// <summary>
        /// Shows a new About dialog; returns when it is closed.
        /// </summary>
        protected override void OnExecute(object parameter)
        {
            mDialogPresenter.ShowDialog(mViewModelFactory.CreateAboutDialogViewModel());
        }
    }
}
