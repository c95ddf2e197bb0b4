/*
 * Links a dialog window to its view model: it follows DataContext so the current
 * IDialogViewModel's Closing event closes the window, and it blocks user closing while the view
 * model offers no Cancel action. Closing requested by the view model first detaches that block, so
 * this behavior does not cancel it.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using System.Windows.Interactivity;
using Utils.Implementation.Extensions;

namespace FenvaRia.Licensing.Common.Dialogs
{
    /// <summary>
    /// Behavior which keeps track of the forwarding from a dialog's viewmodel <see cref="IDialogViewModel.Closing"/> event 
    /// to the window close event itself.
    /// </summary>
    public sealed class DialogCloseBehavior : Behavior<Window>
    {
        protected override void OnAttached()
        {
            AssociatedObject.DataContextChanged += OnDataContextChanged;
            AssociatedObject.Closing += OnWindowClosing;
            AssociatedObject.Closed += OnWindowClosed;
            base.OnAttached();
        }

        private void OnWindowClosed(object sender, EventArgs e)
        {
            // A closed window cannot be shown again, so its view model lets go of it; showing the
            // view model later hooks only the new window.
            var dialogViewModel = AssociatedObject.DataContext as IDialogViewModel;

            if (dialogViewModel != null)
            {
                dialogViewModel.Closing -= OnViewModelClosing;
            }
        }

        private void OnWindowClosing(object sender, CancelEventArgs e)
        {
            var dialogViewModel = AssociatedObject.DataContext as IDialogViewModel;

            if (dialogViewModel != null)
            {
                // At most one action may be of kind Cancel, since SingleOrDefault throws when it
                // finds several.
                if (dialogViewModel.Actions.SingleOrDefault(a => a.ActionType == ActionType.Cancel) == null)
                {
                    e.Cancel = true;
                }
            }
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var oldValue = e.OldValue.DoCast<IDialogViewModel>();
            if (oldValue != null)
            {
                oldValue.Closing -= OnViewModelClosing;
            }

            var newValue = e.NewValue.DoCast<IDialogViewModel>();
            if (newValue != null)
            {
                // Only the current view model's Closing is hooked, so a replaced one can no longer
                // close this window.
                newValue.Closing += OnViewModelClosing;
            }
        }

        private void OnViewModelClosing(object sender, EventArgs e)
        {
            // Closing raised from another thread is marshalled to the behavior's dispatcher with a
            // blocking Invoke.
            if (!CheckAccess())
            {
                Action close = Close;
                Dispatcher.Invoke(close);
            }
            else
            {
                Close();
            }
        }

        private void Close()
        {
            // Without detaching, OnWindowClosing would cancel this close for a view model that has
            // no Cancel action.
            AssociatedObject.Closing -= OnWindowClosing;
            AssociatedObject.Close();
        }
    }
}
