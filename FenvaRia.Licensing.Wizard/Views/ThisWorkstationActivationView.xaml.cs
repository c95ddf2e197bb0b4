using System.Windows.Controls;
using FenvaRia.Licensing.Common.DataTemplates;
using FenvaRia.Licensing.Wizard.Helper;

namespace FenvaRia.Licensing.Wizard.Views
{
    /// <summary>
    /// The page choosing online or offline activation of this workstation.
    /// </summary>
    [View(ViewNames.ThisWorkstationActivation)]
    public partial class ThisWorkstationActivationView : UserControl
    {
        /// <summary>
        /// Creates the view.
        /// </summary>
        public ThisWorkstationActivationView()
        {
            InitializeComponent();
        }
    }
}
