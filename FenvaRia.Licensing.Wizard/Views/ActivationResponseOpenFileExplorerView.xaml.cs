using System.Windows.Controls;
using FenvaRia.Licensing.Common.DataTemplates;
using FenvaRia.Licensing.Wizard.Helper;

namespace FenvaRia.Licensing.Wizard.Views
{
    /// <summary>
    /// Page shown after the activation response file was written, with the next workstation.
    /// </summary>
    [View(ViewNames.ActivationResponseOpenFileExplorer)]
    public partial class ActivationResponseOpenFileExplorerView : UserControl
    {
        /// <summary>
        /// Builds the view from its XAML.
        /// </summary>
        public ActivationResponseOpenFileExplorerView()
        {
            InitializeComponent();
        }
    }
}
