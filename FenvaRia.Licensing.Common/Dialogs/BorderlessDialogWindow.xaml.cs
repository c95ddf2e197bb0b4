/*
 * Builds the reusable dialog window by loading its markup in the constructor.
 */
namespace FenvaRia.Licensing.Common.Dialogs;

/// <summary>
/// Interaction logic for BorderlessDialogWindow.xaml.
/// </summary>
public partial class BorderlessDialogWindow
{
    public BorderlessDialogWindow()
    {
        this.InitializeComponent();
    }
}
