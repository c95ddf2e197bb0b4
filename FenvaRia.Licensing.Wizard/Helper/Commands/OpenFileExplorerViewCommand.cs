using FenvaRia.Licensing.Common.Commands;

namespace FenvaRia.Licensing.Wizard.Helper.Commands
{
    /// <summary>
    /// Opens the folder holding a file in the file explorer, with the file selected.
    /// </summary>
    public class OpenFileExplorerViewCommand : CommandBase
    {
        private const string mFileExplorer = "explorer.exe";

        private readonly IProcessStarter mProcessStarter;
        private readonly string mFileName;

        /// <summary>
        /// Creates the command for the given file; the process starter reports launch failures.
        /// </summary>
        public OpenFileExplorerViewCommand(IProcessStarter processStarter, string fileName)
        {
            mProcessStarter = processStarter;
            mFileName = fileName;
        }

        protected override void OnExecute(object parameter)
        {
            mProcessStarter.Start(mFileExplorer, $"/select,\"{mFileName}\"");
        }
    }
}
