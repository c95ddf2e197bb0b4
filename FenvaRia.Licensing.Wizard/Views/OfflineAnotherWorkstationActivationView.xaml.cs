using System.Windows.Controls;
using FenvaRia.Licensing.Common.DataTemplates;
using FenvaRia.Licensing.Wizard.Helper;

namespace FenvaRia.Licensing.Wizard.Views
{
    /// <summary>
    /// Another workstation: its licence table and the product key activation for it.
    /// </summary>
    [View(ViewNames.OfflineAnotherWorkstationActivation)]
    public partial class OfflineAnotherWorkstationActivationView : UserControl
    {
        /// <summary>
        /// Builds the view from its XAML.
        /// </summary>
        public OfflineAnotherWorkstationActivationView()
        {
            InitializeComponent();
        }
    }
}
