/*
 * A markup-backed user control tagged with the same view name that ProgressDialogViewModel
 * declares, so the two classes can be paired by that name.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using FenvaRia.Licensing.Common.DataTemplates;

namespace FenvaRia.Licensing.Common.Dialogs.Progress
{
    [View(ProgressDialogViewModel.ViewName)]
    public partial class ProgressDialogView : UserControl
    {
        public ProgressDialogView()
        {
            InitializeComponent();
        }
    }
}
