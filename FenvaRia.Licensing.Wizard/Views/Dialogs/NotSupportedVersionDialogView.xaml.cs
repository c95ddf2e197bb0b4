using System.Windows.Controls;
using FenvaRia.Licensing.Common.DataTemplates;
using FenvaRia.Licensing.Wizard.Helper;

namespace FenvaRia.Licensing.Wizard.Views.Dialogs
{
    /// <summary>
    /// The content of the dialog telling that the installed key runtime version is not supported.
    /// </summary>
    [View(ViewNames.NotSupportedVersionDialog)]
    public partial class NotSupportedVersionDialogView : UserControl
    {
        /// <summary>
        /// Creates the view.
        /// </summary>
        public NotSupportedVersionDialogView()
        {
            InitializeComponent();
        }
    }
}
