using System.Windows.Controls;
using FenvaRia.Licensing.Common.DataTemplates;
using FenvaRia.Licensing.Wizard.Helper;

namespace FenvaRia.Licensing.Wizard.Views.Dialogs
{
    /// <summary>
    /// View of the registration dialog.
    /// </summary>
    [View(ViewNames.RegistrationDialog)]
    public partial class RegistrationDialogView : UserControl
    {
        /// <summary>
        /// Initializes the view.
        /// </summary>
        public RegistrationDialogView()
        {
            InitializeComponent();
        }
    }
}
