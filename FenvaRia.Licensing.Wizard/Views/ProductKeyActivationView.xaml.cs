using System.Windows.Controls;
using FenvaRia.Licensing.Common.DataTemplates;
using FenvaRia.Licensing.Wizard.Helper;

namespace FenvaRia.Licensing.Wizard.Views
{
    /// <summary>
    /// View of the product key activation: key input, key list and the activation process.
    /// </summary>
    [View(ViewNames.ProductKeyActivation)]
    public partial class ProductKeyActivationView : UserControl
    {
        /// <summary>
        /// Initializes the view.
        /// </summary>
        public ProductKeyActivationView()
        {
            InitializeComponent();
        }
    }
}
