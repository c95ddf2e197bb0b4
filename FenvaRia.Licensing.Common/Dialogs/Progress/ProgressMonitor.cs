using FenvaRia.Licensing.Common.ViewModels;
// mērķis: būvē progresa joslu
namespace FenvaRia.Licensing.Common.Dialogs.Progress
{
    /// <summary>
    /// Rakstītā progresa josla, kura sastāv no : ziņojuma un progresa skaitļa skalas.
    /// <nodoc>
    /// Klases objekti:
    /// report() - stavoklis progress josla.
    /// </nodoc>
    /// </summary>
    public sealed class ProgressMonitor : ViewModelBase, IProgressMonitor
    {
        // mērķis: noteikt progresa ziņojumu saturu.
        private string              mMessage;
        /// <summary>
        /// Progresa ziņojuma teksts.
        /// </summary>
        public string Message
        {
            get
            {
                return mMessage;
            }
            set
            {
                mMessage = value;

                // The raw value is stored without clamping. The bar's own range decides how values
                // outside 0–100 are shown.
                OnPropertyChanged(nameof(Message));
            }
        }
        // Mērķis: atcerēties progresa vērtību
        private int                 mProgress;
        /// <summary>
        /// Paraksta procentus. Piltā joslā - 100%, tukšajā  - 0. Attiecīgi savietoja.
        /// </summary>
        public int Progress
        {
            get
            {
                return mProgress;
            }
            set
            {
                mProgress = value;

                OnPropertyChanged(nameof(Progress));
            }
        }
        /// <summary>
        /// Metode, uz kuras pamata būs redzama pat skaitliskā vērtība proceslī izmantotājam.
        /// </summary>
        /// <param name="currentProgress"></param>
        public void Report(int currentProgress)
        {
            // Progress is raised from the worker thread. WPF marshals PropertyChanged for scalar
            // bindings itself, so no dispatcher is used here.
            Progress = currentProgress;
        }
        /// <summary>
        /// Atjaunina progresa vērtību un ziņojumu.
        /// </summary>
        /// <param name="currentProgress"></param>
        /// <param name="currentMessage"></param>
        public void Report(int currentProgress, string currentMessage)
        {
            // This raises two separate notifications, value first and then message. A binding may
            // briefly see the new value with the old message.
            Report(currentProgress);
            Report(currentMessage);
        }
        /// <summary>
        /// Nosaka ziņojumu, kuram lietotājs piebiež uzmanību.
        /// </summary>
        /// <param name="currentMessage"></param>
        public void Report(string currentMessage)
        {
            Message = currentMessage;
        }
    }
}
