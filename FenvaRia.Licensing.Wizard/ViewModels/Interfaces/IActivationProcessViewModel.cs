/*
 * Exposes the command that activates product keys; it can be replaced through its setter.
 */
using System.Windows.Input;

namespace FenvaRia.Licensing.Wizard.ViewModels.Interfaces
{
    public interface IActivationProcessViewModel
    {
        ICommand ActivateProductKeyCommand { get; set; }
    }
}
