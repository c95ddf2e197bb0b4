using System.Windows.Controls;
using FenvaRia.Licensing.Common.DataTemplates;
using FenvaRia.Licensing.Wizard.Helper;

namespace FenvaRia.Licensing.Wizard.Views.Dialogs
{
    /// <summary>
    /// The content of the dialog showing one error message.
    /// </summary>
    [View(ViewNames.ExceptionMessageDialog)]
    public partial class ExceptionMessageDialogView : UserControl
    {
        /// <summary>
        /// Creates the view.
        /// </summary>
        public ExceptionMessageDialogView()
        {
            InitializeComponent();
        }
    }
}
