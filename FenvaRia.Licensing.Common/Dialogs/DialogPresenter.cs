using System;
using System.Windows;

namespace FenvaRia.Licensing.Common.Dialogs
{
    /// <summary>
    /// <see cref="IDialogPresenter"/> indeklāsma ieviešana.
    /// </summary>
    public sealed class DialogPresenter : IDialogPresenter
    {
        /// <summary>
        /// Galvenā loga objekts, kurš tiks izmantots, lai iegūtu <see cref="System.Windows.Threading.Dispatcher"/>.
        /// </summary>
        private readonly Window                         mMainWindow;
        /// <summary>
        /// Inicializē klases instanci.
        /// </summary>
        /// <param name="mainWindow">Galvenais logs</param>
        public DialogPresenter(Window mainWindow)
        {
            // Every dialog and message box is owned by this window and marshalled onto its
            // dispatcher, so a null window would fail on the first call rather than here.
            if (mainWindow == null)
                throw new ArgumentNullException(nameof(mainWindow));

            mMainWindow = mainWindow;
        }
        /// <summary>
        /// Implementē <see cref="IDialogPresenter.ShowDialog(IDialogViewModel)"/>.
        /// </summary>
        /// <param name="dialogViewModel"></param>
        public void ShowDialog(IDialogViewModel dialogViewModel)
        {
            // A new window is created for each call, because a WPF window cannot be shown again
            // once it has been closed.
            Synchronize(() => Show(dialogViewModel, new DialogWindow()));
        }
        /// <summary>
        /// Implementē <see cref="IDialogPresenter.ShowDialog(IDialogViewModel, Window)"/>
        /// </summary>
        /// <param name="dialogViewModel"></param>
        /// <param name="dialogWindow"></param>
        public void ShowDialog(IDialogViewModel dialogViewModel, Window dialogWindow)
        {
            Synchronize(() => Show(dialogViewModel, dialogWindow));
        }
        /// <summary>
        /// Implementē <see cref="IDialogPresenter.ShowBorderlessDialog(IDialogViewModel)"/>.
        /// </summary>
        /// <param name="dialogViewModel"></param>
        public void ShowBorderlessDialog(IDialogViewModel dialogViewModel)
        {
            Synchronize(() => Show(dialogViewModel, new BorderlessDialogWindow()));
        }
        /// <summary>
        /// Implementē <see cref="IDialogPresenter.MessageBox(string, string, MessageBoxButton, MessageBoxImage)"/>.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="title"></param>
        /// <param name="buttons"></param>
        /// <param name="image"></param>
        /// <returns></returns>
        public MessageBoxResult MessageBox(string message, string title, MessageBoxButton buttons, MessageBoxImage image)
        {
            // This default is returned only if the delegate never assigns a value. Synchronize
            // runs it synchronously on both paths, so the result is always overwritten before the
            // return.
            var                         result = MessageBoxResult.OK;

            Synchronize(() =>
                            {
                                result = System.Windows.MessageBox.Show(mMainWindow, message, title, buttons, image);
                            });

            return result;
        }
        /// <summary>
        /// Implementē <see cref="IDialogPresenter.InitProgress"/>.
        /// </summary>
        /// <param name="title"></param>
        /// <returns></returns>
        public Progress.IProgress InitProgress(string title)
        {
            return new Progress.ProgressStarter(this, title);
        }
        /// <summary>
        /// Palīgmetode, kura nepieciešama, lai interfeisa nemaiņu pavedienu konteksta darbības izpildītu 
        /// pamatpavediena diispečera pavedienā.
        /// </summary>
        /// <param name="actionToSynchronize"></param>
        private void Synchronize(Action actionToSynchronize)
        {
            // Calls from the UI thread run inline. Calling Dispatcher.Invoke from the owning
            // thread would also work, but the direct call skips the dispatcher round trip.
            if (mMainWindow.Dispatcher.CheckAccess())
            {
                actionToSynchronize();
            }
            else
            {
                // Invoke blocks the calling worker thread until the dialog closes, so callers on a
                // background thread wait for the user just as UI-thread callers do.
                mMainWindow.Dispatcher.Invoke(actionToSynchronize);
            }
        }
        /// <summary>
        /// Piesaista skata modeli dialoga logam un parāda to kā modālu logu.
        /// </summary>
        /// <param name="viewModel"></param>
        /// <param name="dialogWindow"></param>
        private void Show(IDialogViewModel viewModel, Window dialogWindow)
        {
            // Owner must be set before ShowDialog. CenterOwner needs it, and it keeps the dialog
            // above the main window.
            dialogWindow.Owner = mMainWindow;
            dialogWindow.DataContext = viewModel;
            dialogWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            // This blocks until the dialog closes. The view model is left as the DataContext, so a
            // result set on it can be read after the call returns.
            dialogWindow.ShowDialog();
        }
    }
}
