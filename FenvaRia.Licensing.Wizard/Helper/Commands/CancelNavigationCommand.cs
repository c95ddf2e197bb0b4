using FenvaRia.Licensing.Common.Commands;
using FenvaRia.Licensing.Common.PubSub;
using FenvaRia.Licensing.Wizard.Helper.Factory;
using FenvaRia.Licensing.Wizard.Helper.Message;

namespace FenvaRia.Licensing.Wizard.Helper.Commands
{
    /// <summary>
    /// Leaves the current page and returns to a new home page through the message broker.
    /// </summary>
    public class CancelNavigationCommand : CommandBase
    {
        private readonly IMessageBroker mMessageBroker;
        private readonly IViewModelFactory mViewModelFactory;

        /// <summary>
        /// Creates the command.
        /// </summary>
        public CancelNavigationCommand(IMessageBroker messageBroker, IViewModelFactory viewModelFactory)
        {
            mMessageBroker = messageBroker;
            mViewModelFactory = viewModelFactory;
        }

        /// <summary>
        /// Publishes the navigation to a new home page.
        /// </summary>
        protected override void OnExecute(object parameter)
        {
            mMessageBroker.Publish(new MainWindowViewNavigationMessage(mViewModelFactory.CreateHomeViewModel()));
        }
    }
}
