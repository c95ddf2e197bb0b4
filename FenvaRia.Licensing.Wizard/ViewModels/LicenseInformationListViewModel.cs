using System.Collections.Generic;
using System.Linq;
using FenvaRia.Core.Licensing.Activation.Helpers.Solver;
using FenvaRia.Core.Licensing.Activation.Models.License;
using FenvaRia.Licensing.Common.DataTemplates;
using FenvaRia.Licensing.Common.PubSub;
using FenvaRia.Licensing.Common.ViewModels;
using FenvaRia.Licensing.Wizard.Helper;
using FenvaRia.Licensing.Wizard.Helper.Filterer;
using FenvaRia.Licensing.Wizard.Helper.Message;
using FenvaRia.Licensing.Wizard.ViewModels.Interfaces;

namespace FenvaRia.Licensing.Wizard.ViewModels
{
    /// <summary>
    /// The licence table: one row per filtered licence entry, in a simple or an extended layout.
    /// Refilled whenever the licence list of this machine is loaded.
    /// </summary>
    [ViewModel(ViewNames.LicenseInformationList)]
    public class LicenseInformationListViewModel : ViewModelBase, ILicenseInformationListViewModel,
        IHandle<LicenseInformationLoaded>
    {
        #region Fields

        private readonly ILicenseInformationFilterer mFilterer = new GeneralCompositeLicenseInformationFilterer();
        private readonly INameSolver mFeatureNameSolver = new FeatureNameSolver();
        private readonly INameSolver mProductNameSolver = new ProductNameSolver();
        private List<LicenseInformationViewModel> mLicenseInformation = new List<LicenseInformationViewModel>();
        private bool mIsExtended;

        #endregion Fields

        #region Properties

        /// <summary>
        /// The rows of the table.
        /// </summary>
        public List<LicenseInformationViewModel> LicenseInformation
        {
            get => mLicenseInformation;
            set
            {
                mLicenseInformation = value;
                OnPropertyChanged(nameof(LicenseInformation));
            }
        }

        /// <summary>
        /// True shows the extended table (with feature id, product id and the key's id, type and
        /// version).
        /// </summary>
        public bool IsExtended
        {
            get => mIsExtended;
            set
            {
                mIsExtended = value;
                OnPropertyChanged(nameof(IsExtended));
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Filters the licence entries and makes one row per remaining entry.
        /// </summary>
        public void InitLicenseInformation(IList<ILicenseInformation> licenseInformation)
        {
            LicenseInformation = mFilterer.GetFilteredLicenseInformation(licenseInformation)
                .Select(entry => new LicenseInformationViewModel(entry, mFeatureNameSolver, mProductNameSolver))
                .ToList();
        }

        /// <summary>
        /// Refills the table from the loaded licence list.
        /// </summary>
        public void Handle(LicenseInformationLoaded message)
        {
            InitLicenseInformation(message.LicenseInformation.ToList());
        }

        #endregion Methods
    }
}
