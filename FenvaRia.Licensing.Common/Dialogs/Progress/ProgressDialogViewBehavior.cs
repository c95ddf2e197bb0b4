using System.Windows;
using System.Windows.Interactivity;
using Utils.Implementation.Extensions;
namespace FenvaRia.Licensing.Common.Dialogs.Progress
{
    /// <summary>
    /// Rakstīts procesa uzsākšanas logikas apkalpošanai - uzsākot process un tā interfeisa ielādi.
    /// <nodoc>
    /// Klases metode:
    /// OnAttached() - pievieno klausigu.
    /// OnViewLoaded() - pēc skata ielādes palaiž skata modeļa darbību.
    /// </nodoc>
    /// </summary>
    public sealed class ProgressDialogViewBehavior : Behavior<ProgressDialogView>
    {
        /// <summary>
        /// Atver skata uzvedību - pievieno klausigu (EventHandler).
        /// </summary>
        protected override void OnAttached()
        {
            base.OnAttached();
           
            // The work starts on Loaded, so the dialog is visible before the task runs. Starting
            // in OnAttached could run the task before the window appears. The handler is never
            // removed.
            AssociatedObject.Loaded += OnViewLoaded;
        }
        /// <summary>
        /// Pēc skata ielādes palaiž progresa skata modeļa darbību.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnViewLoaded(object sender, RoutedEventArgs e)
        {
            // The DataContext is a ProgressDialogViewModel or a MonitoredProgressDialogViewModel
            // (both name this view), which DialogPresenter.Show sets before ShowDialog.
            if (AssociatedObject.DataContext is MonitoredProgressDialogViewModel monitored)
            {
                monitored.Start();
                return;
            }

            AssociatedObject.DataContext.DoCast<ProgressDialogViewModel>().Start();
        }
    }
}
