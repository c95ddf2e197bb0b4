/*
 * Hosts dialog content in a WPF window whose layout InitializeComponent loads from markup.
 */
using System.Windows;

namespace FenvaRia.Licensing.Common.Dialogs
{
    public partial class DialogWindow : Window
    {
        public DialogWindow()
        {
            InitializeComponent();
        }
    }
}
