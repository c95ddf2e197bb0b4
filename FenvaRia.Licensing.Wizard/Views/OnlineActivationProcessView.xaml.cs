using System.Windows.Controls;
using FenvaRia.Licensing.Common.DataTemplates;
using FenvaRia.Licensing.Wizard.Helper;

namespace FenvaRia.Licensing.Wizard.Views
{
    /// <summary>
    /// View of the online activation process: the Activate button.
    /// </summary>
    [View(ViewNames.OnlineActivationProcess)]
    public partial class OnlineActivationProcessView : UserControl
    {
        /// <summary>
        /// Initializes the view.
        /// </summary>
        public OnlineActivationProcessView()
        {
            InitializeComponent();
        }
    }
}
