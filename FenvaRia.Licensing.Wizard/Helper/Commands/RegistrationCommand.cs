using FenvaRia.Licensing.Common.Commands;
using FenvaRia.Licensing.Wizard.ViewModels.Dialogs;

namespace FenvaRia.Licensing.Wizard.Helper.Commands
{
    /// <summary>
    /// Submits the registration dialog: marks it as submitted and closes it.
    /// </summary>
    public class RegistrationCommand : CommandBase
    {
        private readonly RegistrationDialogViewModel mRegistrationDialogViewModel;

        /// <summary>
        /// Initializes the command for the dialog it submits.
        /// </summary>
        public RegistrationCommand(RegistrationDialogViewModel registrationDialogViewModel)
        {
            mRegistrationDialogViewModel = registrationDialogViewModel;
        }

        protected override void OnExecute(object parameter)
        {
            mRegistrationDialogViewModel.Submit = true;
            mRegistrationDialogViewModel.InvokeClosing();
        }

        protected override bool OnCanExecute(object parameter)
        {
            // Enabled only while every field passes its validation.
            return !mRegistrationDialogViewModel.HasErrors;
        }
    }
}
