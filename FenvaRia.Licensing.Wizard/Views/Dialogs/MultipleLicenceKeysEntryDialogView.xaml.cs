using System.Windows.Controls;
using FenvaRia.Licensing.Common.DataTemplates;
using FenvaRia.Licensing.Wizard.Helper;

namespace FenvaRia.Licensing.Wizard.Views.Dialogs
{
    /// <summary>
    /// View of the multiple licence keys entry dialog.
    /// </summary>
    [View(ViewNames.MultipleLicenceKeysEntryDialog)]
    public partial class MultipleLicenceKeysEntryDialogView : UserControl
    {
        /// <summary>
        /// Initializes the view.
        /// </summary>
        public MultipleLicenceKeysEntryDialogView()
        {
            InitializeComponent();
        }
    }
}
