using System;
using FenvaRia.Core.Licensing.Activation.Helpers.TransferFile;
using FenvaRia.Licensing.Common.Commands;
using FenvaRia.Licensing.Common.Dialogs;
using FenvaRia.Licensing.Common.Dialogs.Win32;
using FenvaRia.Licensing.Common.PubSub;
using FenvaRia.Licensing.Wizard.Helper.Factory;
using FenvaRia.Licensing.Wizard.Helper.Message;
using FenvaRia.Licensing.Wizard.Resources;

namespace FenvaRia.Licensing.Wizard.Helper.Commands
{
    /// <summary>
    /// Writes the activation request file of this workstation to a path the user chooses, then
    /// navigates to the page that opens its folder.
    /// </summary>
    public class GenerateActivationRequestFileCommand : CommandBase
    {
        private readonly IDialogPresenter mDialogPresenter;
        private readonly IFileDialogService mFileDialogService;
        private readonly ILicenseArchiveSaver mLicenseArchiveSaver;
        private readonly IMessageBroker mMessageBroker;
        private readonly IViewModelFactory mViewModelFactory;

        /// <summary>
        /// Creates the command with the services that choose, write and announce the request file.
        /// </summary>
        public GenerateActivationRequestFileCommand(IDialogPresenter dialogPresenter,
            IFileDialogService fileDialogService,
            ILicenseArchiveSaver licenseArchiveSaver,
            IMessageBroker messageBroker,
            IViewModelFactory viewModelFactory)
        {
            mDialogPresenter = dialogPresenter;
            mFileDialogService = fileDialogService;
            mLicenseArchiveSaver = licenseArchiveSaver;
            mMessageBroker = messageBroker;
            mViewModelFactory = viewModelFactory;
        }

        protected override void OnExecute(object parameter)
        {
            var now = DateTime.Now;
            var fileName = mFileDialogService.SaveFile(new FileDialogOptions(
                string.Format(LicenseArchiveConstants.RequestFileNameFormat, now),
                LicenseArchiveConstants.RequestFileExtension,
                LicenseArchiveConstants.RequestFileFilter));

            // A cancelled dialog returns an empty string: nothing is written.
            if (string.IsNullOrEmpty(fileName))
            {
                return;
            }

            // The metadata lets the other workstation show this machine's local time and zone; the
            // time is kept as wall-clock time so reading it elsewhere does not convert it.
            var metadata = new LicenseMetadata { LocalTime = DateTime.SpecifyKind(now, DateTimeKind.Unspecified) };
            metadata.SetTimeZoneInfo(TimeZoneInfo.Local);

            var saved = false;
            mDialogPresenter.InitProgress(StringResources.BusyIndicatorGeneratingActivationRequestFile).Run(() =>
            {
                try
                {
                    mLicenseArchiveSaver.SaveRequestedLicenseData(fileName, metadata);
                    saved = true;
                }
                catch (Exception e)
                {
                    mMessageBroker.Publish(new ExceptionMessage(e));
                }
            });

            // Navigation happens after the progress dialog has closed, on the calling thread.
            if (saved)
            {
                mMessageBroker.Publish(new MainWindowViewNavigationMessage(
                    mViewModelFactory.CreateActivationRequestOpenFileExplorerViewModel(fileName)));
            }
        }
    }
}
