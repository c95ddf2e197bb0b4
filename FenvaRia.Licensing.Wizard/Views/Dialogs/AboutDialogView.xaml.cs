using System.Windows.Controls;
using FenvaRia.Licensing.Common.DataTemplates;
using FenvaRia.Licensing.Wizard.Helper;

namespace FenvaRia.Licensing.Wizard.Views.Dialogs
{
    /// <summary>
    /// The About dialog's content.
    /// </summary>
    [View(ViewNames.AboutDialog)]
    public partial class AboutDialogView : UserControl
    {
        /// <summary>
        /// Creates the view.
        /// </summary>
        public AboutDialogView()
        {
            InitializeComponent();
        }
    }
}
