using System.Windows.Controls;
using FenvaRia.Licensing.Common.DataTemplates;
using FenvaRia.Licensing.Wizard.Helper;

namespace FenvaRia.Licensing.Wizard.Views
{
    /// <summary>
    /// The page importing another workstation's activation request file.
    /// </summary>
    [View(ViewNames.AnotherWorkstationActivation)]
    public partial class AnotherWorkstationActivationView : UserControl
    {
        /// <summary>
        /// Creates the view.
        /// </summary>
        public AnotherWorkstationActivationView()
        {
            InitializeComponent();
        }
    }
}
