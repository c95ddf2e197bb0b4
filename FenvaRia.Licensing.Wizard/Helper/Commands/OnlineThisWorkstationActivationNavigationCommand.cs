/*
 * Moves to the online activation screen for this workstation by publishing a navigation message
 * with a view model from the factory on the message broker. Subscribers to that message perform
 * the switch. No enabling condition is defined here.
 */
using FenvaRia.Licensing.Common.Commands;
using FenvaRia.Licensing.Common.PubSub;
using FenvaRia.Licensing.Wizard.Helper.Factory;
using FenvaRia.Licensing.Wizard.Helper.Message;

namespace FenvaRia.Licensing.Wizard.Helper.Commands
{
    public class OnlineThisWorkstationActivationNavigationCommand : CommandBase
    {
        private readonly IMessageBroker mMessageBroker;
        private readonly IViewModelFactory mViewModelFactory;

        public OnlineThisWorkstationActivationNavigationCommand(IMessageBroker messageBroker,
            IViewModelFactory viewModelFactory)
        {
            mMessageBroker = messageBroker;
            mViewModelFactory = viewModelFactory;
        }
        
        protected override void OnExecute(object parameter)
        {
            mMessageBroker.Publish(new MainWindowViewNavigationMessage(
                mViewModelFactory.CreateOnlineThisWorkstationActivationViewModel()));
        }
    }
}
