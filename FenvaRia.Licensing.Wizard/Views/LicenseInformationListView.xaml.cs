using System.Windows.Controls;
using FenvaRia.Licensing.Common.DataTemplates;
using FenvaRia.Licensing.Wizard.Helper;

namespace FenvaRia.Licensing.Wizard.Views
{
    /// <summary>
    /// The licence table, simple or extended.
    /// </summary>
    [View(ViewNames.LicenseInformationList)]
    public partial class LicenseInformationListView : UserControl
    {
        /// <summary>
        /// Creates the view.
        /// </summary>
        public LicenseInformationListView()
        {
            InitializeComponent();
        }
    }
}
