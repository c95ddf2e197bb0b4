/*
 * A cancelable screen with a path that offers an open-file-explorer view model.
 */
namespace FenvaRia.Licensing.Wizard.ViewModels.Interfaces
{
    public interface IActivationRequestOpenFileExplorerViewModel : IPathableViewModel, ICancelableViewModel
    {
        IOpenFileExplorerViewModel OpenFileExplorer { get; set; }
    }
}
