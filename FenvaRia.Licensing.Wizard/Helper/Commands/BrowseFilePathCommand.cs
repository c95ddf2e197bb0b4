using FenvaRia.Core.Licensing.Activation.Helpers.TransferFile;
using FenvaRia.Licensing.Common.Commands;
using FenvaRia.Licensing.Common.Dialogs.Win32;
using FenvaRia.Licensing.Wizard.ViewModels.Interfaces;

namespace FenvaRia.Licensing.Wizard.Helper.Commands
{
    /// <summary>
    /// Lets the user choose where the activation response file is saved.
    /// </summary>
    public class BrowseFilePathCommand : CommandBase
    {
        private readonly IOfflineActivationProcessViewModel mOfflineActivationProcessViewModel;
        private readonly IFileDialogService mFileDialogService;

        /// <summary>
        /// Creates the command for the process view model whose file path it sets.
        /// </summary>
        public BrowseFilePathCommand(IOfflineActivationProcessViewModel offlineActivationProcessViewModel,
            IFileDialogService fileDialogService)
        {
            mOfflineActivationProcessViewModel = offlineActivationProcessViewModel;
            mFileDialogService = fileDialogService;
        }

        protected override void OnExecute(object parameter)
        {
            // The dialog starts from the current path; a cancelled dialog returns an empty string
            // and leaves the path unchanged.
            var fileName = mFileDialogService.SaveFile(new FileDialogOptions(
                mOfflineActivationProcessViewModel.FilePath,
                LicenseArchiveConstants.ResponseFileExtension,
                LicenseArchiveConstants.ResponseFileFilter));

            if (!string.IsNullOrEmpty(fileName))
            {
                mOfflineActivationProcessViewModel.FilePath = fileName;
            }
        }
    }
}
