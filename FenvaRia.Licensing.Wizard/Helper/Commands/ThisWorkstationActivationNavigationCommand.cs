/*
 * Opens the activation screen for this workstation by publishing a navigation message with a view
 * model built by the factory. The actual switch is left to subscribers of the message broker, and
 * nothing restricts when the command can run.
 */
using FenvaRia.Licensing.Common.Commands;
using FenvaRia.Licensing.Common.PubSub;
using FenvaRia.Licensing.Wizard.Helper.Factory;
using FenvaRia.Licensing.Wizard.Helper.Message;

namespace FenvaRia.Licensing.Wizard.Helper.Commands
{
    public class ThisWorkstationActivationNavigationCommand : CommandBase
    {
        private readonly IMessageBroker mMessageBroker;
        private readonly IViewModelFactory mViewModelFactory;

        public ThisWorkstationActivationNavigationCommand(IMessageBroker messageBroker,
            IViewModelFactory viewModelFactory)
        {
            mMessageBroker = messageBroker;
            mViewModelFactory = viewModelFactory;
        }
        
        protected override void OnExecute(object parameter)
        {
            mMessageBroker.Publish(new MainWindowViewNavigationMessage(
                mViewModelFactory.CreateThisWorkstationActivationViewModel()));
        }
    }
}
