using System;
using System.Threading.Tasks;
//Mērķis: Palaiž atsevišk uzdevumu, rādot izmantotājam progresa joslu.
namespace FenvaRia.Licensing.Common.Dialogs.Progress
{
    /// <summary>
    /// Progresa sākuma klase bez anotācijām.
    /// Metodes:
    /// RunTask() - uzdevumu palaid bez progresa rādītājiem nepieciešamā fona darbībā.
    /// Run() - atsevišk darbību uzdevumskala bez progresa palaišana ar darbības rādītājiem. 
    /// RunMonitoredTask() - palaiž uzdevumu progresa josla.
    /// Run Monitored() - palaiž atsevišķu uzdevumu progesa joslā fona režīmā.
    /// </summary>
    public sealed class ProgressStarter : IProgress
    {
        private readonly IDialogPresenter                   mPresenter;
        private readonly string                             mTitle;
        /// <summary>
        /// Inicializē klases instanci.
        /// </summary>
        /// <param name="presenter">Dialogu parādītājs</param>
        /// <param name="title">Progresa skalas loga virsraksts</param>
        public ProgressStarter(IDialogPresenter presenter, string title)
        {
            if (presenter == null)
                throw new ArgumentNullException(nameof(presenter));

            mPresenter = presenter;
            mTitle = title;
        }
        /// <summary>
        /// Uzdevumu palaiž bez progresa, jo darbības fona rādīšanai nav nepieciešams.
        /// </summary>
        /// <param name="taskBuilder"></param>
        public void RunTask(Func<Task> taskBuilder)
        {
            // The task is built on the caller's thread before the dialog opens. The view model
            // starts it once the view loads, and ShowBorderlessDialog blocks until the dialog
            // closes.
            mPresenter.ShowBorderlessDialog(new ProgressDialogViewModel(taskBuilder())
            {
                DialogTitle = mTitle,
            });
        }
        /// <summary>
        /// Atsevišk uzdevumu palaid bez progresa rādītāja, vienlaicīgi vajag izpildīt kādu
        /// nelielu funkciju.
        /// </summary>
        /// <param name="action"></param>
        public void Run(Action action)
        {
            // The Task is created cold, not started, so the progress view model controls when it
            // runs. Run must not start it, or it would run twice.
            var                         task = new Task(action);

            RunTask(() => task);
            // Only Run holds the task, so a failure of the action is rethrown here once the dialog
            // has closed, rather than lost.
            task.GetAwaiter().GetResult();
        }
        /// <summary>
        /// Palaid uzdevumu ar progresa joslas attēlošanu, kā arī norādot dinamiku darbībai.
        /// </summary>
        /// <param name="taskBuilder"></param>
        public void RunMonitoredTask(Func<IProgressMonitor, Task> taskBuilder)
        {
            // One monitor is shared by the task and the dialog, so Report calls from the task
            // update the bound view.
            var                         monitor = new ProgressMonitor();

            mPresenter.ShowBorderlessDialog(new MonitoredProgressDialogViewModel(taskBuilder(monitor), monitor)
            {
                DialogTitle = mTitle,
            });
        }
        /// <summary>
        /// Atsevišk uzdevumu pievieno progresa māgainim, lai darbīnas vēstojas  - nepieciešams, 
        /// ja nelielu palīgfunkciju ir jāpievienpo izpildei.
        /// </summary>
        /// <param name="action"></param>
        public void RunMonitored(Action<IProgressMonitor> action)
        {
            // The action captures the same monitor that the dialog shows.
            Task                        task = null;

            RunMonitoredTask(monitor => task = new Task(() =>
                                                 {
                                                     action(monitor);
                                                 }));
            // As in Run, a failure of the action is rethrown once the dialog has closed.
            task.GetAwaiter().GetResult();
        }
    }
}
