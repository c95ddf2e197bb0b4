using System.Windows.Controls;
using FenvaRia.Licensing.Common.DataTemplates;
using FenvaRia.Licensing.Wizard.Helper;

namespace FenvaRia.Licensing.Wizard.Views
{
    /// <summary>
    /// The activation page: activate this workstation or another one.
    /// </summary>
    [View(ViewNames.Activation)]
    public partial class ActivationView : UserControl
    {
        /// <summary>
        /// Creates the view.
        /// </summary>
        public ActivationView()
        {
            InitializeComponent();
        }
    }
}
