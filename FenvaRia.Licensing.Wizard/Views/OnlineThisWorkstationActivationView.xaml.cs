using System.Windows.Controls;
using FenvaRia.Licensing.Common.DataTemplates;
using FenvaRia.Licensing.Wizard.Helper;

namespace FenvaRia.Licensing.Wizard.Views
{
    /// <summary>
    /// View of the online activation page of this workstation.
    /// </summary>
    [View(ViewNames.OnlineThisWorkstationActivation)]
    public partial class OnlineThisWorkstationActivationView : UserControl
    {
        /// <summary>
        /// Initializes the view.
        /// </summary>
        public OnlineThisWorkstationActivationView()
        {
            InitializeComponent();
        }
    }
}
