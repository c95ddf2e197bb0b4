using FenvaRia.Licensing.Common.Dialogs.Win32;
using Microsoft.Win32;
/**mērķis: izsaukt failu apskates vai saglabāšanas logu
 * Mainigie:
 * openFileDialog: windows cilnes mainīgais faila apskatei, kurā saglabājas lietotāja iestatījumi
 * saveFileDialog: windows cilnes mainīgais faila saglabāšanai, kurā saglabājas lietotāja iestatījumi
 **/
namespace FenvaRia.Licensing.Common.Dialogs.Win32
{
    /// <summary>
    /// Iedalās divos procedūriņu blokos
    /// SaveFile() - izsauc failu saglabāšanas logu no OS Windows.
    /// OpenFile() - izsauc failu apskates logu no OS Windows.
    /// </summary>
    public class FileDialogService : IFileDialogService
    {
        //atrgriez saglabāšanas loga stāvokli - ja saglabāšana ir veikta, atgriež lietotāja saglabātā faila vērtību.
        /// <summary>
        /// Parāda faila saglabāšanas logu. Atgriež izvēlētā faila ceļu vai tukšu virkni,
        /// ja lietotājs atcēla saglabāšanu.
        /// </summary>
        /// <param name="options"></param>
        /// <returns>Izvēlētā faila ceļš vai tukša virkne</returns>
        public string SaveFile(FileDialogOptions options)
        {
            // CheckFileExists is not copied here, because a save target usually does not exist
            // yet.
            var                         saveFileDialog = new SaveFileDialog
                                                             {
                                                                 FileName = options.DefaultFileName,
                                                                 DefaultExt = options.DefaultExtension,
                                                                 Filter = options.Filter
                                                             };
            // ShowDialog returns a nullable bool. Both false (cancel) and null count as no
            // selection.
            bool?                       result = saveFileDialog.ShowDialog();

            // An empty string, never null, signals cancellation. Callers should test for it with
            // string.IsNullOrEmpty.
            return result == true ? saveFileDialog.FileName : string.Empty;
        }
        /// <summary>
        /// Parāda faila atvēršanas logu. Atgriež izvēlētā faila ceļu vai tukšu virkni,
        /// ja lietotājs aizvēra logu bez faila izvēles.
        /// </summary>
        /// <param name="options"></param>
        /// <returns>Izvēlētā faila ceļš vai tukša virkne</returns>
        public string OpenFile(FileDialogOptions options)
        {
            var                         openFileDialog = new OpenFileDialog
                                                             {
                                                                 FileName = options.DefaultFileName,
                                                                 DefaultExt = options.DefaultExtension,
                                                                 Filter = options.Filter,
                                                                 CheckFileExists = options.CheckFileExists
                                                             };
            bool?                       result = openFileDialog.ShowDialog();
            // This follows the same rule as SaveFile: an empty string when the dialog is cancelled
            // or closed.
            return result == true ? openFileDialog.FileName : string.Empty;
        }
    }
}
