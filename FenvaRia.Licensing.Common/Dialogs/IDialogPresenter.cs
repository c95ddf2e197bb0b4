using FenvaRia.Licensing.Common.Dialogs.Progress;
using System.Windows;

namespace FenvaRia.Licensing.Common.Dialogs
{
    /// <summary>
    /// Service for showing dialogs and message boxes
    /// </summary>
    public interface IDialogPresenter
    {
        /// <summary>
        /// Shows dialog for provided model
        /// </summary>
        /// <param name="dialogViewModel">Model for dialog which should be opened</param>
        void ShowDialog(IDialogViewModel dialogViewModel);

        /// <summary>
        /// Shows dialog for provided model with custom window for dialog
        /// </summary>
        /// <param name="dialogViewModel">Model for dialog which should be opened</param>
        /// <param name="dialogWindow">Custom window which is dialog window owner or (as 
        ///		fallback option) occupies dialog area (opened dialog is then DataContext for it)</param>
        void ShowDialog(IDialogViewModel dialogViewModel, Window dialogWindow);

        /// <summary>
        /// Shows dialog for provided model in borderless window
        /// </summary>
        /// <param name="dialogViewModel">Model for dialog which should be opened</param>
        void ShowBorderlessDialog(IDialogViewModel dialogViewModel);

        /// <summary>
        /// Displays message box (in the same model as standard WPF message box)
        /// </summary>
        /// <param name="message">Message which should be displayed</param>
        /// <param name="title">Title of message box</param>
        /// <param name="buttons">Actions which user can choose</param>
        /// <param name="image">Information which type will be displayed</param>
        /// <returns>Result of user action</returns>
        MessageBoxResult MessageBox(string message, string title,
            MessageBoxButton buttons, MessageBoxImage image);

        /// <summary>
        /// Initializes progress service with specific title
        /// </summary>
        /// <param name="title">Title of progress window</param>
        IProgress InitProgress(string title);
    }
}
