/*
 * A user control whose visuals live entirely in markup; the constructor only loads that markup
 * through InitializeComponent, with no code-behind logic.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace FenvaRia.Licensing.Common.Dialogs.Progress
{
    /// <summary>
    /// Interaction logic for BusyIndicatorView.xaml
    /// </summary>
    public partial class BusyIndicatorView : UserControl
    {
        public BusyIndicatorView()
        {
            InitializeComponent();
        }
    }
}
