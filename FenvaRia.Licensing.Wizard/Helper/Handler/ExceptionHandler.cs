/*
 * Shows each ExceptionMessage it handles as a dialog. Handle wraps the message's exception in an
 * ExceptionMessageDialogViewModel and passes it to the injected dialog presenter, which is the
 * only state kept.
 */
#region

using FenvaRia.Licensing.Common.Dialogs;
using FenvaRia.Licensing.Common.PubSub;
using FenvaRia.Licensing.Wizard.Helper.Message;
using FenvaRia.Licensing.Wizard.ViewModels.Dialogs;

#endregion

namespace FenvaRia.Licensing.Wizard.Helper.Handler
{
    /// <summary>
    ///     Provides a catch-all strategy for exceptions.
    /// </summary>
    public class ExceptionHandler : IHandle<ExceptionMessage>
    {
        private readonly IDialogPresenter mDialogPresenter;

        /// <summary>
        ///     Instantiations only from Messagebroker.
        /// </summary>
        public ExceptionHandler(IDialogPresenter dialogPresenter)
        {
            // No null check is done here, so a null presenter fails only when Handle runs.
            mDialogPresenter = dialogPresenter;
        }

        public void Handle(ExceptionMessage message)
        {
            mDialogPresenter.ShowDialog(new ExceptionMessageDialogViewModel(message.Exception));
        }
    }
}
