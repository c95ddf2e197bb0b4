/*
 * Gives a view model a settable Path string, which the main window's current screen must
 * implement.
 */
namespace FenvaRia.Licensing.Wizard.ViewModels.Interfaces
{
    public interface IPathableViewModel
    {
        string Path { get; set; }
    }
}
