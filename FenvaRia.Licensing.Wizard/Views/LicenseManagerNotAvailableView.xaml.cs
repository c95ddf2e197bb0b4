using System.Windows.Controls;
using FenvaRia.Licensing.Common.DataTemplates;
using FenvaRia.Licensing.Wizard.Helper;

namespace FenvaRia.Licensing.Wizard.Views
{
    /// <summary>
    /// The page shown when the licence manager is not available.
    /// </summary>
    [View(ViewNames.LicenseManagerNotAvailable)]
    public partial class LicenseManagerNotAvailableView : UserControl
    {
        /// <summary>
        /// Creates the view.
        /// </summary>
        public LicenseManagerNotAvailableView()
        {
            InitializeComponent();
        }
    }
}
