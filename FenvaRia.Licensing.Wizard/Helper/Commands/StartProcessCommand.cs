using FenvaRia.Licensing.Common.Commands;
using FenvaRia.Licensing.Common.PubSub;

namespace FenvaRia.Licensing.Wizard.Helper.Commands
{
    /// <summary>
    /// Starts the link or file given as command parameter (manual, website, mail link). A failure
    /// to start is reported by the process starter as an exception message.
    /// </summary>
    public class StartProcessCommand : CommandBase
    {
        private readonly IProcessStarter mProcessStarter;

        /// <summary>
        /// Creates the command; failures are reported through the process starter, not the
        /// message broker.
        /// </summary>
        public StartProcessCommand(IMessageBroker messageBroker, IProcessStarter processStarter)
        {
            mProcessStarter = processStarter;
        }

        /// <summary>
        /// Starts the command parameter as a link or file.
        /// </summary>
        protected override void OnExecute(object parameter)
        {
            mProcessStarter.Start(parameter as string);
        }
    }
}
