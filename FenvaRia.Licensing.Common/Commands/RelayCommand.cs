using System;

namespace FenvaRia.Licensing.Common.Commands
{
    /// <summary>
    /// Simple <see cref="CommandBase"/> proxy whose delegates can be attached
    /// for Execute and CanExecute functionalities defined in <see cref="ICommand"/>.
    /// </summary>
    /// <remarks>
    /// Requery of <see cref="CommandManager"/> is used to check the CanExecute on every event which might change
    /// the current state of control where command is added.
    /// </remarks>
    public sealed class RelayCommand : CommandBase
    {
        public RelayCommand(Action<object> executeAction)
        {
            mExecuteAction = executeAction;
        }

        /// <summary>
        /// A null canExecuteFunction behaves like the single-argument constructor: the command is
        /// always enabled.
        /// </summary>
        public RelayCommand(Action<object> executeAction, Func<object, bool> canExecuteFunction)
        {
            mExecuteAction = executeAction;
            mCanExecuteFunction = canExecuteFunction;
        }

        /// <summary>
        /// No null check: constructing with a null executeAction fails only when the command is
        /// executed.
        /// </summary>
        protected override void OnExecute(object parameter) => mExecuteAction(parameter);

        /// <summary>
        /// Null function yields true, so the command stays enabled instead of disabled.
        /// </summary>
        protected override bool OnCanExecute(object parameter) => mCanExecuteFunction?.Invoke(parameter) ?? true;

        #region Private Fields

        private readonly Action<object> mExecuteAction;
        private readonly Func<object, bool> mCanExecuteFunction;

        #endregion
    }
}
