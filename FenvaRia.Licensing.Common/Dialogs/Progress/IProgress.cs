using System;
using System.Threading.Tasks;

namespace FenvaRia.Licensing.Common.Dialogs.Progress
{
    /// <summary>
    /// Service for simple synchrounous and asynchronous tasks with
    /// modal progress wnidow
    /// </summary>
    public interface IProgress
    {
        /// <summary>
        /// Executes task represented by running task builder
        /// </summary>
        /// <param name="taskBuilder">Function creating task which
        ///		should be running over modal service synchronously</param>
        void RunTask(Func<Task> taskBuilder);

        /// <summary>
        /// Executes action while modal window is shown
        /// </summary>
        /// <param name="action">Action which should be invoked</param>
        void Run(Action action);

        /// <summary>
        /// Executes task represented by running task builder
        /// </summary>
        /// <param name="taskBuilder">Function creating task which
        ///		should be running over modal service synchronously. The
        ///		parameter of function is progress monitor which can be used
        ///		for displaying information about the process</param>
        void RunMonitoredTask(Func<IProgressMonitor, Task> taskBuilder);

        /// <summary>
        /// Executes task represented by running task builder
        /// </summary>
        /// <param name="action">Action which should be invoked.
        ///		The parameter of function is progress monitor which can be used
        ///		for displaying information about the process</param>
        void RunMonitored(Action<IProgressMonitor> action);
    }
}
