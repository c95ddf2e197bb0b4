/*
 * Runs one unstarted task behind a dialog and asks for the dialog to close once the task ends.
 * Unlike the monitored variant, it holds only the task, so it has no progress object to bind. The
 * caller sets DialogTitle, subscribes to Closing, then calls Start; Start runs the task and
 * attaches a continuation that raises Closing. Actions is always empty.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using FenvaRia.Licensing.Common.DataTemplates;
using FenvaRia.Licensing.Common.ViewModels;

namespace FenvaRia.Licensing.Common.Dialogs.Progress
{
    [ViewModel(ViewName)]
    public sealed class ProgressDialogViewModel : ViewModelBase, IDialogViewModel
    {
        public const string ViewName = "Progress";

        private readonly Task mTask;

        private string mDialogTitle;

        /// <summary>
        /// A null task is rejected here, so Start never meets a null field.
        /// </summary>
        public ProgressDialogViewModel(Task task)
        {
            if (task == null)
            {
                throw new ArgumentNullException("task");
            }

            mTask = task;
        }

        public event EventHandler Closing;

        /// <summary>
        /// Gets the actions for this view model.
        /// </summary>
        /// <value>
        /// The actions.
        /// </value>
        public IEnumerable<ActionItem> Actions
        {
            get
            {
                // Yields nothing, giving an empty sequence each time.
                yield break;
            }
        }

        /// <summary>
        /// Gets or sets the title of the dialog.
        /// </summary>
        /// <value>
        /// The title of the dialog.
        /// </value>
        public string DialogTitle
        {
            get
            {
                return mDialogTitle;
            }

            set
            {
                mDialogTitle = value;
                this.OnPropertyChanged("DialogTitle");
            }
        }

        public void Start()
        {
            // Make sure to start our progress task.
            mTask.Start();
            // The continuation runs whether the task completes, faults or is cancelled, so Closing
            // is always raised; the task's outcome is left to whoever holds the task
            // (ProgressStarter.Run rethrows a failure once the dialog has closed).
            mTask.ContinueWith(this.ProgressFinished);
        }

        private void ProgressFinished(Task obj)
        {
            this.InvokeClosing();
        }

        private void InvokeClosing()
        {
            // Raises Closing only when there are subscribers.
            this.Closing?.Invoke(this, EventArgs.Empty);
        }
    }
}
