/*
 * A registration dialog view model with first name, last name and email, which reports validation
 * errors through INotifyDataErrorInfo. A Submit flag and a registration command handle the
 * submission.
 */
using System.ComponentModel;
using System.Windows.Input;
using FenvaRia.Licensing.Common.Dialogs;

namespace FenvaRia.Licensing.Wizard.ViewModels.Interfaces
{
    public interface IRegistrationDialogViewModel : IDialogViewModel, INotifyDataErrorInfo
    {
        string FirstName { get; set; }
        string LastName { get; set; }
        string EmailAddress { get; set; }
        bool Submit { get; set; }
        ICommand RegistrationCommand { get; set; }
    }
}
