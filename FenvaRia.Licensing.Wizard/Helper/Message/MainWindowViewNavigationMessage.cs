#region

using FenvaRia.Licensing.Wizard.ViewModels.Interfaces;

#endregion

namespace FenvaRia.Licensing.Wizard.Helper.Message
{
    /// <summary>
    ///     Provides a messaage to change the MainwindowsViewModel using by the MessageBroker. <br />
    ///     Need to be instantiated directly only when called by a command.
    /// </summary>
    public class MainWindowViewNavigationMessage
    {
        /// <summary>
        /// Carries the target page. MainWindowViewNavigator puts it straight into CurrentViewModel,
        /// so a null here shows no page.
        /// </summary>
        private readonly IPathableViewModel mPathableViewModel;

        /// <summary>
        ///     Will be instantiated directly when called by a command.
        /// </summary>
        /// <param name="pathableViewModel">see FenvaRia.Licensing.Wizard.Helper.Commands.MainWindowViewNavigationCommand</param>
        /// <seealso cref="FenvaRia.Licensing.Wizard.Helper.Commands.MainWindowViewNavigationCommand" />
        public MainWindowViewNavigationMessage(IPathableViewModel pathableViewModel)
        {
            mPathableViewModel = pathableViewModel;
        }

        /// <summary>
        ///     Provides the used viewmodel.
        /// </summary>
        public IPathableViewModel ViewModel
        {
            get { return mPathableViewModel; }
        }
    }
}
