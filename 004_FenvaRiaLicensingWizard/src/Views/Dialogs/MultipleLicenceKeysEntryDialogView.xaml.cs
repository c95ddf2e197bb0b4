using System.Windows.Controls;
using FenvaRia.Licensing.Common.DataTemplates;

namespace FenvaRia.Licensing.Wizard.Views.Dialogs
{
    /// <summary>
    /// View of the multiple licence keys entry dialog.
    /// </summary>
    [View("MultipleLicenceKeysEntryDialog")]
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
