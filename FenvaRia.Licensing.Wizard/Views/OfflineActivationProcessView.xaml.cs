using System.Windows.Controls;
using FenvaRia.Licensing.Common.DataTemplates;
using FenvaRia.Licensing.Wizard.Helper;

namespace FenvaRia.Licensing.Wizard.Views
{
    /// <summary>
    /// Response file path, Browse and the button that generates the activation file.
    /// </summary>
    [View(ViewNames.OfflineActivationProcess)]
    public partial class OfflineActivationProcessView : UserControl
    {
        /// <summary>
        /// Builds the view from its XAML.
        /// </summary>
        public OfflineActivationProcessView()
        {
            InitializeComponent();
        }
    }
}
