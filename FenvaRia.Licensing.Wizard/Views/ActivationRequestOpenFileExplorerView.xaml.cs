using System.Windows.Controls;
using FenvaRia.Licensing.Common.DataTemplates;
using FenvaRia.Licensing.Wizard.Helper;

namespace FenvaRia.Licensing.Wizard.Views
{
    /// <summary>
    /// Page shown after the activation request file was written.
    /// </summary>
    [View(ViewNames.ActivationRequestOpenFileExplorer)]
    public partial class ActivationRequestOpenFileExplorerView : UserControl
    {
        /// <summary>
        /// Builds the view from its XAML.
        /// </summary>
        public ActivationRequestOpenFileExplorerView()
        {
            InitializeComponent();
        }
    }
}
