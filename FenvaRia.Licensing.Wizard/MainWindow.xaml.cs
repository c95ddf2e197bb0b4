using System.Windows;

namespace FenvaRia.Licensing.Wizard
{
    /// <summary>
    /// The wizard's main window; its data context is the main window view model.
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Creates the window.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();
        }
    }
}
