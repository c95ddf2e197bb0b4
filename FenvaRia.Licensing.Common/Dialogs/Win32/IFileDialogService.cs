namespace FenvaRia.Licensing.Common.Dialogs.Win32
{
    /// <summary>
    /// Service provinding standard Windows dialogs for opening and
    /// saving files
    /// </summary>
    public interface IFileDialogService
    {
        /// <summary>
        /// Opens standard Windows dialog for opening a file with the provided options
        /// </summary>
        /// <param name="options">Dialog options i.e. initial directory, allowed files etc.</param>
        /// <returns>Returns the file path or <c>null</c> when user canceled the operation</returns>
        string OpenFile(FileDialogOptions options);

        /// <summary>
        /// Opens standard Windows dialog for saving a file with the provided options
        /// </summary>
        /// <param name="options">Dialog options i.e. initial directory, allowed files etc.</param>
        string SaveFile(FileDialogOptions options);
    }
}
