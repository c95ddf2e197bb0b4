using System.Windows.Input;
using FenvaRia.Licensing.Common.DataTemplates;
using FenvaRia.Licensing.Common.ViewModels;
using FenvaRia.Licensing.Wizard.Helper;
using FenvaRia.Licensing.Wizard.Resources;
using FenvaRia.Licensing.Wizard.ViewModels.Interfaces;

namespace FenvaRia.Licensing.Wizard.ViewModels
{
    /// <summary>
    /// Home page: a header over the licence table and the command that switches the table between
    /// its simple and extended layout.
    /// </summary>
    [ViewModel(ViewNames.Home)]
    public class HomeViewModel : ViewModelBase, IHomeViewModel
    {
        #region Fields

        private string mPath = StringResources.NavigationHome;
        private string mHeader = StringResources.ViewHomeLicenseInformationTableLabel;
        private ILicenseInformationListViewModel mLicenseInformationListViewModel;

        #endregion Fields

        #region Properties

        /// <summary>
        /// The path trail shown for this page.
        /// </summary>
        public string Path
        {
            get => mPath;
            set
            {
                mPath = value;
                OnPropertyChanged(nameof(Path));
            }
        }

        /// <summary>
        /// The text over the licence table; the home table label unless set.
        /// </summary>
        public string Header
        {
            get => mHeader;
            set
            {
                mHeader = value;
                OnPropertyChanged(nameof(Header));
            }
        }

        /// <summary>
        /// The licence table.
        /// </summary>
        public ILicenseInformationListViewModel LicenseInformationListViewModel
        {
            get => mLicenseInformationListViewModel;
            set
            {
                mLicenseInformationListViewModel = value;
                OnPropertyChanged(nameof(LicenseInformationListViewModel));
            }
        }

        /// <summary>
        /// Switches the licence table between its simple and extended layout.
        /// </summary>
        public ICommand SwitchTableCommand { get; set; }

        #endregion Properties
    }
}
