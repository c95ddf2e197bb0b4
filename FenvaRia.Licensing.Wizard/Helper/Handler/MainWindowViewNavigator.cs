#region

using System.Windows.Controls;
using FenvaRia.Licensing.Common.PubSub;
using FenvaRia.Licensing.Wizard.Helper.Message;
using FenvaRia.Licensing.Wizard.ViewModels.Interfaces;
#endregion

namespace FenvaRia.Licensing.Wizard.Helper.Handler
{
    /// <summary>
    ///     Provides the navigation between the <see cref="Page" />s using by the <see cref="IMainWindowViewModel" />.
    /// </summary>
    public class MainWindowViewNavigator : IHandle<MainWindowViewNavigationMessage>
    {
        private readonly IMainWindowViewModel mMainWindowViewModel;

        /// <summary>
        ///     Instantiations only from Messagebroker.
        /// </summary>
        /// <param name="windowViewModel"></param>
        public MainWindowViewNavigator(IMainWindowViewModel windowViewModel)
        {
            mMainWindowViewModel = windowViewModel;
        }

        /// <summary>
        ///     Provides the triggering of switching the current <see cref="ViewModelBase" />.
        /// </summary>
        /// <param name="message"></param>
        public void Handle(MainWindowViewNavigationMessage message)
        {
            // Assigning replaces the current page outright. Any view model kept only by the old
            // page is then no longer referenced here.
            mMainWindowViewModel.CurrentViewModel = message.ViewModel;
        }
    }
}
