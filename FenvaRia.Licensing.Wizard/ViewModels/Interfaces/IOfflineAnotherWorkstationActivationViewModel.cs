/*
 * A cancelable offline screen for another workstation that holds a product key view model and a
 * home view model.
 */
namespace FenvaRia.Licensing.Wizard.ViewModels.Interfaces
{
    public interface IOfflineAnotherWorkstationActivationViewModel : IPathableViewModel, ICancelableViewModel
    {
        IProductKeyActivationViewModel ProductKeyActivationViewModel { get; set; }
        
        IHomeViewModel HomeViewModel { get; set; }
    }
}
