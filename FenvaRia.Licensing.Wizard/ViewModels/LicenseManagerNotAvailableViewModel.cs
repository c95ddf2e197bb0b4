/*
 * Supplies the page model registered under the key "LicenseManagerNotAvailable". Its only content
 * is a Path string that starts as a navigation resource text and can be replaced.
 */
using System.Diagnostics.CodeAnalysis;
using FenvaRia.Licensing.Common.DataTemplates;
using FenvaRia.Licensing.Common.ViewModels;
using FenvaRia.Licensing.Wizard.Resources;
using FenvaRia.Licensing.Wizard.ViewModels.Interfaces;

namespace FenvaRia.Licensing.Wizard.ViewModels
{
    [ViewModel("LicenseManagerNotAvailable")]
    [SuppressMessage("Usage", "CA2214:Do not call overridable methods in constructors", Justification = "<Pending>")]
    public class LicenseManagerNotAvailableViewModel : ViewModelBase, IPathableViewModel
    {
        #region Fields

        private string mPath = StringResources.NavigationLicenseManagerNotAvailable;

        #endregion Fields

        #region Properties

        public string Path
        {
            get => mPath;

            // Assigning a new Path raises no property-changed notification, unlike the properties
            // of MainWindowViewModel.
            set => mPath = value;
        }

        #endregion Properties
    }
}
