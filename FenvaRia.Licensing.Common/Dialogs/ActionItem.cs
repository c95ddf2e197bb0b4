/*
 * View model for one dialog action: a caption, the command run when it is invoked, and a kind that
 * marks it as confirm, cancel or other. Text and command are fixed at construction; only the kind
 * can change, and it raises PropertyChanged. DialogCloseBehavior looks for an item of kind Cancel
 * to decide whether the user may close the window.
 */
using System;
using System.Windows.Input;

namespace FenvaRia.Licensing.Common.Dialogs
{
    using FenvaRia.Licensing.Common.Commands;
    using FenvaRia.Licensing.Common.ViewModels;

    /// <summary>
    /// ActionItem ViewModel used by dialogs.
    /// </summary>
    public sealed class ActionItem : ViewModelBase
    {
        /// <summary>
        /// Set once in the constructor; the first constructor builds it from the lambda with
        /// RelayCommand.
        /// </summary>
        private readonly ICommand mCommand;
        private readonly string mText;
        /// <summary>
        /// Holds default(ActionType) until ActionType is set.
        /// </summary>
        private ActionType mActionType;

        /// <summary>
        /// Initializes a new instance of <see cref="ActionItem"/>.
        /// </summary>
        /// <param name="executeAction">Lambda which should be executed when the action is invoked.</param>
        /// <param name="text">Descriptive text for the ActionItem.</param>
        public ActionItem(Action<object> executeAction, string text) : this(new RelayCommand(executeAction), text)
        {
        }

        /// <summary>
        /// Initializes a new instance of <see cref="ActionItem"/>.
        /// </summary>
        /// <param name="command">Command to be executed when the action is invoked.</param>
        /// <param name="text">Descriptive text for the ActionItem.</param>
        public ActionItem(ICommand command, string text)
        {
            mCommand = command;
            mText = text;
        }

        /// <summary>
        /// Descriptive text for <see cref="ActionItem"/>.
        /// </summary>
        public string Text
        {
            get { return mText; }
        }

        /// <summary>
        /// <see cref="ICommand"/> to be executed when the action is invoked.
        /// </summary>
        public ICommand Command
        {
            get { return mCommand; }
        }

        /// <summary>
        /// <para>Specifies whether an <see cref="ActionItem"/> is a cancel, confirm or other action.</para>
        /// <para>
        /// Usually <see cref="ActionType.Confirm"/> is used for actions like 'OK', 'Add', 'Submit', etc. and
        /// <see cref="ActionType.Cancel"/> for actions like 'Cancel', 'Close', 'Abort', etc.
        /// </para>
        /// </summary>
        public ActionType ActionType
        {
            get { return mActionType; }
            set
            {
                mActionType = value;
                // Notifies on every set, even when the value is unchanged; the string must match
                // the property name for bindings to refresh.
                OnPropertyChanged("ActionType");
            }
        }
    }
}
