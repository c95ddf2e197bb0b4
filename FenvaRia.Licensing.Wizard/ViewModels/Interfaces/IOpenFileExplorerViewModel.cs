/*
 * Exposes a single command that opens a file explorer.
 */
using System.Windows.Input;

namespace FenvaRia.Licensing.Wizard.ViewModels.Interfaces
{
    public interface IOpenFileExplorerViewModel
    {
        ICommand OpenFileExplorerCommand { get; set; }
    }
}
