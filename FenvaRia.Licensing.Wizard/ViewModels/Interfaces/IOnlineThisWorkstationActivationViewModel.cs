/*
 * A cancelable online screen for this workstation that holds a product key view model and a home
 * view model.
 */
namespace FenvaRia.Licensing.Wizard.ViewModels.Interfaces
{
    public interface IOnlineThisWorkstationActivationViewModel : IPathableViewModel, ICancelableViewModel
    {
        IProductKeyActivationViewModel ProductKeyActivationViewModel { get; set; }

        IHomeViewModel HomeViewModel { get; set; }
    }
}
