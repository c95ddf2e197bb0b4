using FenvaRia.Licensing.Common.Commands;
using FenvaRia.Licensing.Common.PubSub;
using FenvaRia.Licensing.Wizard.Helper.Factory;
using FenvaRia.Licensing.Wizard.Helper.Message;

namespace FenvaRia.Licensing.Wizard.Helper.Commands
{
    /// <summary>
    /// Navigates to offline activation of this workstation through the message broker.
    /// </summary>
    public class OfflineThisWorkstationActivationNavigationCommand : CommandBase
    {
        private readonly IMessageBroker mMessageBroker;
        private readonly IViewModelFactory mViewModelFactory;

        /// <summary>
        /// Creates the command with the broker that carries the navigation and the factory of the
        /// offline page.
        /// </summary>
        public OfflineThisWorkstationActivationNavigationCommand(IMessageBroker messageBroker,
            IViewModelFactory viewModelFactory)
        {
            mMessageBroker = messageBroker;
            mViewModelFactory = viewModelFactory;
        }

        protected override void OnExecute(object parameter)
        {
            mMessageBroker.Publish(new MainWindowViewNavigationMessage(
                mViewModelFactory.CreateOfflineThisWorkstationActivationViewModel()));
        }
    }
}
