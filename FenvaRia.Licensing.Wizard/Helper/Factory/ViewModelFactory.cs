/*
 * Builds every view model of the wizard and wires each one with freshly created commands and
 * service chains. Most commands get the factory itself, so they can ask it for the next view
 * model. All view models share the message broker and dialog presenter given to the constructor.
 * The view model cache holds the shared state: the license information list is created and
 * subscribed once and then reused, while each new product key activation view model is added to it
 * and replaces the previous one of that type. EMS and HASP service objects are built anew on each
 * call, with the server URL read from the application settings.
 */
#region

using System.Collections.Generic;
using FenvaRia.Core.Licensing.Activation.ExternalServices.Ems;
using FenvaRia.Core.Licensing.Activation.ExternalServices.Hasp;
using FenvaRia.Core.Licensing.Activation.Helpers.Logging;
using FenvaRia.Core.Licensing.Activation.Helpers.ProductKeyActivator;
using FenvaRia.Core.Licensing.Activation.Helpers.TransferFile;
using FenvaRia.Core.Licensing.Activation.Models.License;
using FenvaRia.Licensing.Common.Dialogs;
using FenvaRia.Licensing.Common.Dialogs.Win32;
using FenvaRia.Licensing.Common.PubSub;
using FenvaRia.Licensing.Common.ViewModels;
using FenvaRia.Licensing.Wizard.Helper.Cache;
using FenvaRia.Licensing.Wizard.Helper.Commands;
using FenvaRia.Licensing.Wizard.Helper.Message;
using FenvaRia.Licensing.Wizard.Resources;
using FenvaRia.Licensing.Wizard.ViewModels;
using FenvaRia.Licensing.Wizard.ViewModels.Dialogs;
using FenvaRia.Licensing.Wizard.ViewModels.Interfaces;
using Settings = FenvaRia.Licensing.Wizard.Properties.Settings;
#endregion

namespace FenvaRia.Licensing.Wizard.Helper.Factory
{
    /// <summary>
    ///     Produces the different ViewModels.
    /// </summary>
    public class ViewModelFactory : IViewModelFactory
    {
        /// <summary>
        /// Handed to the commands that open dialogs; the same instance serves every view model this
        /// factory builds.
        /// </summary>
        private readonly IDialogPresenter mDialogPresenter;
        /// <summary>
        /// Handed to commands and process starters, and used here to subscribe the cached license
        /// list to LicenseInformationLoaded.
        /// </summary>
        private readonly IMessageBroker mMessageBroker;
        /// <summary>
        /// Add replaces any entry of the same exact type, and Get returns null when the type is
        /// absent; CreateLicenseInformationListViewModel relies on that null to detect its first
        /// call.
        /// </summary>
        private readonly IObjectCache<ViewModelBase> mViewModelCache;

        /// <summary>
        /// Stores the three collaborators without null checks, so a null argument only fails later
        /// where it is used.
        /// </summary>
        public ViewModelFactory(IMessageBroker messageBroker, IDialogPresenter dialogPresenter,
            IObjectCache<ViewModelBase> viewModelCache)
        {
            mMessageBroker = messageBroker;
            mDialogPresenter = dialogPresenter;
            mViewModelCache = viewModelCache;
        }

        /// <summary>
        ///     Creates the ActivationRequestOpenFileExplorerViewModel.
        /// </summary>
        public IActivationRequestOpenFileExplorerViewModel CreateActivationRequestOpenFileExplorerViewModel(
            string filename)
        {
            // The request variant offers only cancel and a file explorer for the given file; the
            // response variant below also offers navigation to another workstation's activation.
            return new ActivationRequestOpenFileExplorerViewModel
            {
                CancelCommand = new CancelNavigationCommand(mMessageBroker, this),
                OpenFileExplorer = CreateOpenFileExplorerViewModel(filename)
            };
        }

        /// <summary>
        ///     Creates the ActivationResponseOpenFileExplorerViewModel.
        /// </summary>
        public IActivationResponseOpenFileExplorerViewModel CreateActivationResponseOpenFileExplorerViewModel(
            string filename)
        {
            return new ActivationResponseOpenFileExplorerViewModel
            {
                CancelCommand = new CancelNavigationCommand(mMessageBroker, this),
                OpenFileExplorer = CreateOpenFileExplorerViewModel(filename),
                AnotherWorkstationActivationNavigationCommand =
                    new AnotherWorkstationActivationNavigationCommand(mMessageBroker, this)
            };
        }

        /// <summary>
        ///     Creates the OpenFileExplorerViewModel for the given file.
        /// </summary>
        private IOpenFileExplorerViewModel CreateOpenFileExplorerViewModel(string fileName)
        {
            // The command receives the file name and its own process starter built on the broker,
            // so each call creates a new starter.
            return new OpenFileExplorerViewModel
            {
                OpenFileExplorerCommand = new OpenFileExplorerViewCommand(new ProcessStarter(mMessageBroker), fileName)
            };
        }

        /// <summary>
        ///     Creates the MainWindowViewModel
        /// </summary>
        public IMainWindowViewModel CreateMainWindowViewModel()
        {
            // The main window starts on a home view, which shares the cached license list.
            var mainWindowViewModel = new MainWindowViewModel
            {
                CurrentViewModel = CreateHomeViewModel(),
                OpenAboutDialogCommand = new OpenAboutDialogCommand(mDialogPresenter, this),
                OpenManualCommand =
                    new StartProcessCommand(mMessageBroker, new ProcessStarter(mMessageBroker))
            };

            // These commands need the main window view model itself, which cannot be referenced
            // inside its own object initializer, so they are assigned once the instance exists.
            mainWindowViewModel.ActivationNavigateCommand = new ActivationNavigationCommand(this, mainWindowViewModel);
            mainWindowViewModel.HomeNavigateCommand = new HomeNavigationCommand(this, mainWindowViewModel);

            return mainWindowViewModel;
        }

        /// <summary>
        ///     Creates the HomeViewModel
        /// </summary>
        public IHomeViewModel CreateHomeViewModel()
        {
            var homeViewModel = new HomeViewModel
            {
                LicenseInformationListViewModel = CreateLicenseInformationListViewModel()
            };

            // For the same reason, the command takes the home view model it belongs to, so it is
            // set after construction.
            homeViewModel.SwitchTableCommand = new SwitchTableCommand(homeViewModel);

            return homeViewModel;
        }

        /// <summary>
        ///     Creates the LicenseInformationListViewModel
        /// </summary>
        public ILicenseInformationListViewModel CreateLicenseInformationListViewModel()
        {
            // Reusing one instance means every home view made by the parameterless
            // CreateHomeViewModel shows the same list, and the broker subscription happens once
            // instead of once per home view.
            var cachedViewModel = mViewModelCache.Get<LicenseInformationListViewModel>();

            if (cachedViewModel != null) return cachedViewModel;

            // Only the first call reaches this point: the new list is subscribed and then cached,
            // so later calls return it at the Get above. ObjectCacheCleaner clears only
            // ProductKeyActivationViewModel, so this entry stays.
            var viewModel = new LicenseInformationListViewModel();

            mMessageBroker.Subscribe<LicenseInformationLoaded>(viewModel, false);
            mViewModelCache.Add(viewModel);

            return viewModel;
        }

        /// <summary>
        ///     Creates the ActivationViewModel
        /// </summary>
        public IActivationViewModel CreateActivationViewModel()
        {
            // Entry point of activation: lets the user choose this or another workstation, or
            // cancel.
            return new ActivationViewModel
            {
                ThisWorkstationActivationNavigationCommand =
                    new ThisWorkstationActivationNavigationCommand(mMessageBroker, this),
                AnotherWorkstationActivationNavigationCommand =
                    new AnotherWorkstationActivationNavigationCommand(mMessageBroker, this),
                CancelCommand = new CancelNavigationCommand(mMessageBroker, this)
            };
        }

        /// <summary>
        ///     Creates the OfflineThisWorkstationActivationViewModel
        /// </summary>
        public IOfflineThisWorkstationActivationViewModel CreateOfflineThisWorkstationActivationViewModel()
        {
            // The generate command saves a request file through a chain made of three parts:
            // license data collected via a HASP caller, a text archive saver over a file stream
            // writer, and license metadata converted with an XML serializer. The import command
            // loads a response archive with a text archive loader and gets a HASP negotiator, plus
            // a log named after the ImportActivationResponseFileCommand type.
            return new OfflineThisWorkstationActivationViewModel
            {
                CancelCommand = new CancelNavigationCommand(mMessageBroker, this),
                GenerateActivationRequestFileCommand = new GenerateActivationRequestFileCommand(mDialogPresenter,
                    new FileDialogService(),
                    new LicenseArchiveSaver(new LicenseDataCollector(new HaspCaller()), new TextArchiveSaver(
                            new FileStreamWriter()),
                        new LicenseMetadataConverter(
                            new XmlDataSerializer<LicenseMetadata>())), mMessageBroker, this),
                ImportActivationResponseFileCommand = new ImportActivationResponseFileCommand(mDialogPresenter,
                    new FileDialogService(),
                    new HaspNegotiator(new HaspCaller()),
                    new LicenseArchiveLoader(new TextArchiveLoader()), new Log(typeof(ImportActivationResponseFileCommand)), mMessageBroker, this)
            };
        }

        /// <summary>
        ///     Creates the ThisWorkstationActivationViewModel
        /// </summary>
        public IThisWorkstationActivationViewModel CreateThisWorkstationActivationViewModel()
        {
            // Offers online or offline activation of this workstation, or cancel.
            return new ThisWorkstationActivationViewModel
            {
                OnlineThisWorkstationActivationNavigationCommand =
                    new OnlineThisWorkstationActivationNavigationCommand(mMessageBroker, this),
                OfflineThisWorkstationActivationNavigationCommand =
                    new OfflineThisWorkstationActivationNavigationCommand(mMessageBroker, this),
                CancelCommand = new CancelNavigationCommand(mMessageBroker, this)
            };
        }

        /// <summary>
        ///     Creates the AnotherWorkstationActivationViewModel
        /// </summary>
        public IAnotherWorkstationActivationViewModel CreateAnotherWorkstationActivationViewModel()
        {
            // The import command gets its own file dialog service and archive loader, plus the
            // factory and broker.
            return new AnotherWorkstationActivationViewModel
            {
                ImportActivationRequestFileCommand = new ImportActivationRequestFileCommand(mDialogPresenter,
                    new FileDialogService(),
                    new LicenseArchiveLoader(new TextArchiveLoader()), this, mMessageBroker),
                CancelCommand = new CancelNavigationCommand(mMessageBroker, this)
            };
        }

        /// <summary>
        ///     Creates the <see cref="IOnlineThisWorkstationActivationViewModel" />.
        /// </summary>
        public IOnlineThisWorkstationActivationViewModel CreateOnlineThisWorkstationActivationViewModel()
        {
            // Combines the shared home view, which holds the cached license list, with a product
            // key view whose activation process uses the EMS server and the local HASP.
            return new OnlineThisWorkstationActivationViewModel
            {
                HomeViewModel = CreateHomeViewModel(),
                ProductKeyActivationViewModel = CreateThisWorkstationProductKeyActivationViewModel(),
                CancelCommand = new CancelNavigationCommand(mMessageBroker, this)
            };
        }

        /// <summary>
        ///     Creates the <see cref="IOfflineAnotherWorkstationActivationViewModel" />.
        /// </summary>
        public IOfflineAnotherWorkstationActivationViewModel CreateOfflineAnotherWorkstationActivationViewModel(
            HaspFileContent content)
        {
            // The home view here is built from the containers parsed out of the imported request
            // file, not from the cached list. It therefore shows the other workstation's licenses
            // and is not subscribed to LicenseInformationLoaded.
            var viewModel = new OfflineAnotherWorkstationActivationViewModel
            {
                HomeViewModel = CreateHomeViewModel(content.AvailableContainersHaspFile.ParseValue()),
                ProductKeyActivationViewModel = CreateAnotherWorkstationProductKeyActivationViewModel(content),
                CancelCommand = new CancelNavigationCommand(mMessageBroker, this)
            };

            // Set after construction because the values come from the file: the resource template
            // is filled with the request file name, the metadata's local time and the display name
            // of its time zone, in that order.
            viewModel.HomeViewModel.Header =
                string.Format(StringResources.ViewActivationAnotherWorkstationHomeLicenseInformationTableLabelTemplate,
                    content.RequestFileName, content.LicenseMetadata.LocalTime,
                    content.LicenseMetadata.GetTimeZoneInfo().DisplayName);

            return viewModel;
        }

        /// <summary>
        ///     Creates <see cref="HomeViewModel" /> based on license information from a external file.
        /// </summary>
        /// <param name="licenseInformation">
        ///     The data from which the viewmodel shoud be generated.
        /// </param>
        /// <returns>
        ///     A new HomeViewModel.
        /// </returns>
        private IHomeViewModel CreateHomeViewModel(IList<ILicenseInformation> licenseInformation)
        {
            // A fresh list that is neither cached nor subscribed, unlike the one returned by
            // CreateLicenseInformationListViewModel.
            var viewModel = new HomeViewModel
            {
                LicenseInformationListViewModel = new LicenseInformationListViewModel()
            };
            // Fills the list directly from the given data, since no broker message will reach it.
            viewModel.LicenseInformationListViewModel.InitLicenseInformation(licenseInformation);
            // Set after the initializer because the command needs the view model instance.
            viewModel.SwitchTableCommand = new SwitchTableCommand(viewModel);

            return viewModel;
        }

        /// <summary>
        ///     creates the ThisWorkstationProductKeyActivationViewModel
        /// </summary>
        private IProductKeyActivationViewModel CreateThisWorkstationProductKeyActivationViewModel()
        {
            // Both product key variants share the same base view model. Only the activation
            // process attached to it differs: online here, and offline with the file content
            // below.
            var viewModel = CreateMultipleProductKeysActivationViewModel();
            // The process view model receives the product key view model, so its activate command
            // works on the same instance.
            viewModel.ActivationProcessViewModel = CreateOnlineActivationProcessViewModel(viewModel);

            return viewModel;
        }

        /// <summary>
        ///     creates the AnotherWorkstationProductKeyActivationViewModel
        /// </summary>
        private IProductKeyActivationViewModel CreateAnotherWorkstationProductKeyActivationViewModel(
            HaspFileContent content)
        {
            var viewModel = CreateMultipleProductKeysActivationViewModel();
            // The request file content goes into the offline process, which hands it to the
            // activator.
            viewModel.ActivationProcessViewModel = CreateOfflineActivationProcessViewModel(viewModel, content);

            return viewModel;
        }

        /// <summary>
        ///     Creates the <see cref="IProductKeyActivationViewModel" />.
        /// </summary>
        private IProductKeyActivationViewModel CreateMultipleProductKeysActivationViewModel()
        {
            // The commands take the view model they act on, so it is created first and the
            // commands are assigned afterwards.
            var viewModel = new ProductKeyActivationViewModel();
            viewModel.AddProductKeyCommand = new AddMultipleProductKeysCommand(mMessageBroker, mDialogPresenter, this,
                new EmsNegotiator(new EmsServer(new HttpCommunicator(Settings.Default.ServerUrl))),
                new HaspNegotiator(new HaspCaller()),
                viewModel);
            viewModel.RemoveProductKeyCommand = new RemoveProductKeyCommand(viewModel);

            // Cache Add drops any ProductKeyActivationViewModel already held, so the cache keeps
            // the most recently created one until ObjectCacheCleaner clears it.
            mViewModelCache.Add(viewModel);

            return viewModel;
        }

        /// <summary>
        ///     Creates the <see cref="IActivationProcessViewModel" />.
        /// </summary>
        private IActivationProcessViewModel CreateOnlineActivationProcessViewModel(
            IProductKeyActivationViewModel productKeyActivationViewModel)
        {
            // Each call builds a new registration dialog and a new activator that pairs a HASP
            // negotiator with an EMS negotiator using HTTP to the configured server URL.
            return new OnlineActivationProcessViewModel
            {
                ActivateProductKeyCommand = new ThisWorkstationActivateProductKeyCommand(
                    productKeyActivationViewModel, CreateRegistrationDialogViewModel(), mMessageBroker,
                    mDialogPresenter,
                    new ThisWorkstationProductKeyActivator(
                        new HaspNegotiator(new HaspCaller()),
                        new EmsNegotiator(new EmsServer(new HttpCommunicator(Settings.Default
                            .ServerUrl))))
                    , this)
            };
        }

        /// <summary>
        ///     Creates the <see cref="IRegistrationDialogViewModel" />.
        /// </summary>
        private IRegistrationDialogViewModel CreateRegistrationDialogViewModel()
        {
            var registrationDialogViewModel =
                new RegistrationDialogViewModel();

            // Assigned after construction because the command needs the dialog view model it
            // belongs to.
            registrationDialogViewModel.RegistrationCommand =
                new RegistrationCommand(registrationDialogViewModel);

            return registrationDialogViewModel;
        }

        /// <summary>
        ///     Creates the OfflineActivationProcessViewModel.
        /// </summary>
        private IActivationProcessViewModel CreateOfflineActivationProcessViewModel(
            IProductKeyActivationViewModel productKeyActivationViewModel, HaspFileContent content)
        {
            // Created before its command because AnotherWorkstationActivateProductKeyCommand takes
            // this view model as an argument.
            var viewModel = new OfflineActivationProcessViewModel();
            // The activator gets the imported file content instead of a HASP negotiator. The saver
            // chain is built the same way as the one used for generating request files.
            viewModel.ActivateProductKeyCommand = new AnotherWorkstationActivateProductKeyCommand(
                productKeyActivationViewModel, CreateRegistrationDialogViewModel(), viewModel, mMessageBroker,
                mDialogPresenter, this,
                new AnotherWorkstationProductKeyActivator(content,
                    new EmsNegotiator(new EmsServer(new HttpCommunicator(Settings.Default.ServerUrl)))),
                new LicenseArchiveSaver(
                    new LicenseDataCollector(new HaspCaller()), new TextArchiveSaver(
                        new FileStreamWriter()),
                    new LicenseMetadataConverter(
                        new XmlDataSerializer<LicenseMetadata>())));

            // The browse command works on this view model with its own file dialog service.
            viewModel.BrowseFilePathCommand = new BrowseFilePathCommand(viewModel, new FileDialogService());

            return viewModel;
        }

        /// <summary>
        ///     Creates the <see cref="AboutDialogViewModel" />.
        /// </summary>
        public AboutDialogViewModel CreateAboutDialogViewModel()
        {
            // Each dialog gets its own process starter and command for opening the website.
            return new AboutDialogViewModel
            {
                OpenWebsite =
                    new StartProcessCommand(mMessageBroker, new ProcessStarter(mMessageBroker))
            };
        }

        /// <summary>
        ///     Creates the <see cref="NotSupportedVersionDialogViewModel" />.
        /// </summary>
        public NotSupportedVersionDialogViewModel CreateNotSupportedVersionDialogViewModel()
        {
            // Same wiring as the about dialog, under a differently named command property.
            return new NotSupportedVersionDialogViewModel
            {
                OpenWebsiteCommand =
                    new StartProcessCommand(mMessageBroker, new ProcessStarter(mMessageBroker))
            };
        }

        /// <summary>
        ///     Creates a new <see cref="MultipleLicenceKeysEntryDialogViewModel" />.
        /// </summary>
        public MultipleLicenceKeysEntryDialogViewModel CreateMultipleLicenceKeysEntryDialogViewModel(
            IProductKeyActivationViewModel productKeyActivationViewModel)
        {
            // The dialog gets its own EMS and HASP negotiators along with the product key view
            // model it works for.
            return new MultipleLicenceKeysEntryDialogViewModel(productKeyActivationViewModel, this, mMessageBroker,
                mDialogPresenter, new EmsNegotiator(new EmsServer(new HttpCommunicator(Settings.Default.ServerUrl))),
                new HaspNegotiator(new HaspCaller()));
        }

        /// <summary>
        ///     Creates the <see cref="IPathableViewModel" />.
        /// </summary>
        public IPathableViewModel CreateLicenseManagerNotAvailableViewModel()
        {
            // Has no dependencies, so no commands are wired.
            return new LicenseManagerNotAvailableViewModel();
        }
    }
}
