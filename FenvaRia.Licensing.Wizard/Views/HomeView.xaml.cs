using System.Windows.Controls;
using FenvaRia.Licensing.Common.DataTemplates;
using FenvaRia.Licensing.Wizard.Helper;

namespace FenvaRia.Licensing.Wizard.Views
{
    /// <summary>
    /// The home page: the licence table of this machine with its header and layout switch.
    /// </summary>
    [View(ViewNames.Home)]
    public partial class HomeView : UserControl
    {
        /// <summary>
        /// Creates the view.
        /// </summary>
        public HomeView()
        {
            InitializeComponent();
        }
    }
}
