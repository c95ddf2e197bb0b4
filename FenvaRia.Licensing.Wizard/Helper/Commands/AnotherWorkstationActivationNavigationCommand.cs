/*
 * Navigates to the screen for activating another workstation by publishing a navigation message
 * that carries a view model from the factory, instead of setting the main window's current view
 * directly. It has no OnCanExecute override, so it keeps the base class's enabling behaviour.
 */
using FenvaRia.Licensing.Common.Commands;
using FenvaRia.Licensing.Common.PubSub;
using FenvaRia.Licensing.Wizard.Helper.Factory;
using FenvaRia.Licensing.Wizard.Helper.Message;

namespace FenvaRia.Licensing.Wizard.Helper.Commands
{
    public class AnotherWorkstationActivationNavigationCommand  : CommandBase
    {
        private readonly IMessageBroker mMessageBroker;
        private readonly IViewModelFactory mViewModelFactory;

        public AnotherWorkstationActivationNavigationCommand(
            IMessageBroker messageBroker,
            IViewModelFactory viewModelFactory)
        {
            mMessageBroker = messageBroker;
            mViewModelFactory = viewModelFactory;
        }
        
        protected override void OnExecute(object parameter)
        {
            mMessageBroker.Publish(new MainWindowViewNavigationMessage(mViewModelFactory.CreateAnotherWorkstationActivationViewModel()));
        }
    }
}
