namespace FenvaRia.Licensing.Common.Dialogs.Progress
{
    /// <summary>
    /// Progress monitored reporting
    /// </summary>
    public interface IProgressMonitor
    {
        /// <summary>
        /// Reports the progress of executed process using numeric value
        /// </summary>
        /// <param name="currentProgress">Current progress expressed in percentual
        ///		value</param>
        void Report(int currentProgress);

        /// <summary>
        /// Reports the progress of executed process using numeric value and
        /// message which should be displayed to the user
        /// </summary>
        /// <param name="currentProgress">Current progress expressed in percentual
        ///		value</param>
        /// <param name="currentMessage">Current message describing the progress state</param>
        void Report(int currentProgress, string currentMessage);

        /// <summary>
        /// Reports the progress of executed process using textual message (message
        ///		will be shown to the user)
        /// </summary>
        /// <param name="currentMessage">Current message describing the progress state</param>
        void Report(string currentMessage);
    }
}
