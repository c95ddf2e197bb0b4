using System.Windows.Controls;
using FenvaRia.Licensing.Common.DataTemplates;
using FenvaRia.Licensing.Wizard.Helper;

namespace FenvaRia.Licensing.Wizard.Views
{
    /// <summary>
    /// Tells that a file was created and opens its folder.
    /// </summary>
    [View(ViewNames.OpenFileExplorer)]
    public partial class OpenFileExplorerView : UserControl
    {
        /// <summary>
        /// Builds the view from its XAML.
        /// </summary>
        public OpenFileExplorerView()
        {
            InitializeComponent();
        }
    }
}
