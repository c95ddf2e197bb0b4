/*
 * Wraps an unstarted task and a progress monitor so a dialog can show progress and close itself. A
 * caller builds the view model with both objects, sets DialogTitle, and calls Start exactly once.
 * Start runs the task and chains a continuation that raises Closing, which is how the dialog
 * learns the work is done. The monitor is held unchanged and exposed read-only. Actions stays
 * empty, so no buttons are offered.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using FenvaRia.Licensing.Common.DataTemplates;
using FenvaRia.Licensing.Common.ViewModels;

namespace FenvaRia.Licensing.Common.Dialogs.Progress
{
    [DataTemplates.ViewModel(ViewName)]
    public sealed class MonitoredProgressDialogViewModel : ViewModelBase, IDialogViewModel
    {
        private readonly Task mTask;

        private readonly IProgressMonitor mMonitor;

        private string mDialogTitle;

        /// <summary>
        /// Both arguments are checked before any field is set, so a constructed instance always
        /// holds a task and a monitor.
        /// </summary>
        public MonitoredProgressDialogViewModel(Task task, IProgressMonitor monitor)
        {
            if (task == null)
            {
                throw new ArgumentNullException("task");
            }

            if (monitor == null)
            {
                throw new ArgumentNullException("monitor");
            }

            mTask = task;
            mMonitor = monitor;
        }

        public event EventHandler Closing;

        public IProgressMonitor Monitor
        {
            get
            {
                return mMonitor;
            }
        }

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
                // An iterator that ends at once gives an empty, never-null sequence on every call.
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

        /// <summary>
        /// Task.Start throws if the task has already started or finished, so only an unstarted task
        /// works here, and Start must run only once.
        /// </summary>
        public void Start()
        {
            // Make sure to start our monitored progress task.
            mTask.Start();
            // ContinueWith with no options runs after success, fault or cancellation alike, so
            // Closing is raised in every case; a task exception is rethrown by whoever holds the
            // task (ProgressStarter.RunMonitored), not here.
            mTask.ContinueWith(this.ProgressFinished);
        }

        private void ProgressFinished(Task obj)
        {
            this.InvokeClosing();
        }

        private void InvokeClosing()
        {
            // The null-conditional call skips the raise when nobody is subscribed.
            this.Closing?.Invoke(this, EventArgs.Empty);
        }

        public const string ViewName = "Progress";
    }
}
