using System.Windows.Controls;
using FenvaRia.Licensing.Common.DataTemplates;
using FenvaRia.Licensing.Wizard.Helper;

namespace FenvaRia.Licensing.Wizard.Views.Dialogs
{
    /// <summary>
    /// The content of the dialog listing the failed product keys with their messages.
    /// </summary>
    [View(ViewNames.ExceptionListDialog)]
    public partial class ExceptionListDialogView : UserControl
    {
        /// <summary>
        /// Creates the view.
        /// </summary>
        public ExceptionListDialogView()
        {
            InitializeComponent();
        }
    }
}
