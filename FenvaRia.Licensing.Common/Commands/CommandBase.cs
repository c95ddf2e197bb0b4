using System;
using System.Windows.Input;

namespace FenvaRia.Licensing.Common.Commands
{
    /// <summary>
    ///     Simple <see cref="ICommand"/> proxy whose delegates can be attached
    /// for Execute and CanExecute functionalities of <see cref="ICommand"/>.
    /// Requery of <see cref="CommandManager"/> is used to check the CanExecute on every event which might change
    /// the current state of control where command it is added.
    /// </summary>
    public abstract class CommandBase : ICommand
    {
        #region Events

        /// <summary>
        /// Occurs when changes occur that affect whether or not the command should execute.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            // Each handler is stored in two places: the private event lets OnCanExecuteChanged
            // notify it directly, while RequerySuggested lets WPF requery it on input and focus
            // changes.
            add
            {
                // Add and remove must stay symmetric across both events, or a handler detached
                // from one keeps firing from the other.
                PrivateCanExecuteChanged += value;
                CommandManager.RequerySuggested += value;
            }

            // Removal mirrors add; removing a handler that was never added leaves both events
            // unchanged.
            remove
            {
                PrivateCanExecuteChanged -= value;
                CommandManager.RequerySuggested -= value;
            }
        }

        /// <summary>
        /// Private event handler needed for proper suspension of Requery event on every execute invocation
        /// </summary>
        private event EventHandler PrivateCanExecuteChanged;

        #endregion

        #region ICommand Members

        /// <summary>
        /// Defines the method that determines whether the command can execute in its current state.
        /// </summary>
        /// <returns>true if this command can be executed; otherwise, false.</returns>
        /// <param name="parameter">Data used by the command.  If the command does not require data to be passed, this object can be set to a null reference</param>
        public bool CanExecute(object parameter) => OnCanExecute(parameter);

        /// <summary>
        /// Defines the method to be called when the command is invoked.
        /// </summary>
        /// <param name="parameter">Data used by the command.  If the command does not require data to be passed, this object can be set to a null reference</param>
        public void Execute(object parameter) => OnExecute(parameter);

        #endregion

        #region Protected Methods

        /// <summary>
        /// Called unconditionally by Execute; CanExecute is not rechecked here, so implementations
        /// cannot rely on it having returned true.
        /// </summary>
        protected abstract void OnExecute(object parameter);

        /// <summary>
        /// Defaults to true so a command without a condition is always enabled.
        /// </summary>
        protected virtual bool OnCanExecute(object parameter) => true;

        /// <summary>
        /// Method which raises the can execute changed event for this command manually by user
        /// </summary>
        protected virtual void OnCanExecuteChanged() => PrivateCanExecuteChanged?.Invoke(this, EventArgs.Empty);
        
        #endregion
    }
}
