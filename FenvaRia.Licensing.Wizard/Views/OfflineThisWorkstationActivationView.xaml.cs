using System.Windows.Controls;
using FenvaRia.Licensing.Common.DataTemplates;
using FenvaRia.Licensing.Wizard.Helper;

namespace FenvaRia.Licensing.Wizard.Views
{
    /// <summary>
    /// Offline activation of this workstation: generate the request file, import the response file.
    /// </summary>
    [View(ViewNames.OfflineThisWorkstationActivation)]
    public partial class OfflineThisWorkstationActivationView : UserControl
    {
        /// <summary>
        /// Builds the view from its XAML.
        /// </summary>
        public OfflineThisWorkstationActivationView()
        {
            InitializeComponent();
        }
    }
}
