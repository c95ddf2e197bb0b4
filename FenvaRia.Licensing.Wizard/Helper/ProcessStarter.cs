using System;
using System.Diagnostics;
using FenvaRia.Core.Licensing.Activation.Helpers.Logging;
using FenvaRia.Licensing.Common.PubSub;
using FenvaRia.Licensing.Wizard.Helper.Message;

namespace FenvaRia.Licensing.Wizard.Helper
{
    /// <summary>
    /// Starts external programs; launch failures are reported through the message broker rather
    /// than propagated.
    /// </summary>
    public class ProcessStarter : IProcessStarter
    {
        private readonly ILog mLogger;
        private readonly IMessageBroker mMessageBroker;

        public ProcessStarter(IMessageBroker messageBroker)
        {
            mMessageBroker = messageBroker;
            mLogger = new Log(typeof (ProcessStarter));
        }

        public void Start(string fileName)
        {
            Start(fileName, null);
        }

        public void Start(string fileName, string arguments)
        {
            try
            {
                // Any failure to launch is logged and published as an ExceptionMessage instead of
                // thrown, so callers never see the exception.
                // Through the shell, so that links, mail links and documents open in their programs.
                Process.Start(new ProcessStartInfo(fileName, arguments) { UseShellExecute = true });
            }
            catch (Exception e)
            {
                mLogger.Error(e.Message);
                mMessageBroker.Publish(new ExceptionMessage(e));
            }
        }
    }
}
