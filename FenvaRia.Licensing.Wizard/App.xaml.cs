/*
 * Starts the licensing wizard. On startup it subscribes a process-wide handler for unhandled
 * exceptions and then builds the main window with its view model. It also wires a message broker,
 * a view model cache, a dialog presenter and a license information collector. A HASP availability
 * check decides between two paths: the collector is started once the window loads, or a license
 * manager not available view is shown instead. Handlers registered in a bag react to broker
 * messages for exceptions, cache cleaning, license refreshing and view navigation.
 */
using FenvaRia.Core.Licensing.Activation.ExternalServices.Hasp;
using FenvaRia.Licensing.Common.Dialogs;
using FenvaRia.Licensing.Common.PubSub;
using FenvaRia.Licensing.Common.ViewModels;
using FenvaRia.Licensing.Wizard.Helper;
using FenvaRia.Licensing.Wizard.Helper.Cache;
using FenvaRia.Licensing.Wizard.Helper.Factory;
using FenvaRia.Licensing.Wizard.Helper.Handler;
using FenvaRia.Licensing.Wizard.Helper.Message;
using FenvaRia.Licensing.Wizard.Resources;
using FenvaRia.Licensing.Wizard.ViewModels.Interfaces;

using System;
using System.Windows;
using ViewModelFactory = FenvaRia.Licensing.Wizard.Helper.Factory.ViewModelFactory;

namespace FenvaRia.Licensing.Wizard
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        private const string mUndefinedException = "Undefined Exception";

        private DialogPresenter mDialogPresenter;

        private HandlerBag mHandlerBag;

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            // Subscribed before InitializeWindow, so exceptions that go unhandled from here onward
            // are routed to DomainExceptionHandler.
            AppDomain.CurrentDomain.UnhandledException += DomainExceptionHandler;

            InitializeWindow();
        }

        private void InitializeWindow()
        {
            MainWindow = new MainWindow();

            // The same cache and broker instances go to the factory and later to the handlers, so
            // their messages and cache cleaning act on the objects the factory uses.
            var viewModelCache = new ObjectCache<ViewModelBase>();
            var messageBroker = new MessageBroker();

            // Built from MainWindow, so it must come after the window is created. It is kept in a
            // field because the exception paths need it later.
            mDialogPresenter = new DialogPresenter(MainWindow);

            var viewModelFactory = new ViewModelFactory(
                messageBroker,
                mDialogPresenter,
                viewModelCache);

            var mainWindowViewModel = viewModelFactory.CreateMainWindowViewModel();

            // The DataContext is set before the availability check, which then adjusts properties
            // on this same view model instance.
            MainWindow.DataContext = mainWindowViewModel;

            var haspNegotiator = new HaspNegotiator(new HaspCaller());

            var licenseInformationCollector = new LicenseInformationCollector(messageBroker, mDialogPresenter, haspNegotiator);

            // Runs before the handlers are registered and before Show.
            SetMainWindowViewModelForLicenseManagerAvailability(haspNegotiator, licenseInformationCollector, mainWindowViewModel, viewModelFactory);

            mHandlerBag = new HandlerBag(messageBroker);
            InitializeHandlers(mHandlerBag, viewModelCache, licenseInformationCollector, mainWindowViewModel);

            MainWindow.Show();
        }

        // Intent:
        //  - when Hasp driver not available you should not show normal wizzard view where is "License Manager not available" message shown as notification letter
        private void SetMainWindowViewModelForLicenseManagerAvailability(
            HaspNegotiator haspNegotiator,
            LicenseInformationCollector licenseInformationCollector,
            IMainWindowViewModel mainWindowViewModel,
            ViewModelFactory viewModelFactory)
        {
            if (haspNegotiator.IsHaspAvailable())
            {
                // The collector is deferred to the Loaded event, so it starts only after the
                // window has been shown.
                MainWindow.Loaded += (sender, args) => licenseInformationCollector.Start();
                mainWindowViewModel.IsLicenseManagerNotAvailable = false;
            }
            else
            {
                // In this branch the collector is never started, and the current view is replaced
                // by the not available view.
                mainWindowViewModel.CurrentViewModel = viewModelFactory.CreateLicenseManagerNotAvailableViewModel();
                mainWindowViewModel.IsLicenseManagerNotAvailable = true;
            }
        }

        private void DomainExceptionHandler(object sender, UnhandledExceptionEventArgs e)
        {
            // ExceptionObject need not be an Exception. In that case the cast yields null, and
            // ShowExceptionMessageBox falls back to mUndefinedException.
            var exception = e.ExceptionObject as Exception;

            ShowExceptionMessageBox(exception);
        }

        private void ShowExceptionMessageBox(Exception exception)
        {
            var exceptionMessage = mUndefinedException;
            if (exception != null)
            {
                exceptionMessage = exception.Message;
            }

            mDialogPresenter.MessageBox(
                exceptionMessage,
                StringResources.DialogGlobalExceptionTitle,
                MessageBoxButton.OK,
                MessageBoxImage.Error);
        }

        /// <summary>
        /// Each handler is registered in the bag under the message type it handles.
        /// </summary>
        private void InitializeHandlers(
            HandlerBag handlerBag,
            IObjectCache<ViewModelBase> viewModelCache,
            LicenseInformationCollector licenseInformationCollector,
            IMainWindowViewModel mainWindowViewModel)
        {
            var exceptionHandler = new ExceptionHandler(mDialogPresenter);
            handlerBag.Add<ExceptionMessage>(exceptionHandler);

            var objectCacheCleaner = new ObjectCacheCleaner(viewModelCache);
            handlerBag.Add<ObjectCacheCleanProductKeyActivationViewModelMessage>(objectCacheCleaner);

            var licenseInformationRefresher = new LicenseInformationRefresher(licenseInformationCollector);
            // mHandlerBag is the same instance that InitializeWindow passed in as handlerBag, so
            // all four handlers land in one bag.
            mHandlerBag.Add<LicenseInformationRefreshingMessage>(licenseInformationRefresher);

            var mainWindowViewNavigator = new MainWindowViewNavigator(mainWindowViewModel);
            mHandlerBag.Add<MainWindowViewNavigationMessage>(mainWindowViewNavigator);
        }
    }
}
