namespace FenvaRia.Licensing.Common.Dialogs.Win32
{
    /// <summary>
    /// Mērķis: failu izvēlnes iestatījumi.
    /// Mainīgie:
    /// filename: sākotnējais vērtibas nosaukums.
    /// defaultExt: noklusētā faila paplašinājums
    /// filter: filtri faila tipam un tā paplašinājumam, dialoga logā parādīt noteiktos failus
    /// checkFileExists: kontrolē, vai pastāv fails
    /// </summary>
    public class FileDialogOptions
    {
        /// <summary>
        /// konstruktors ar noklusētu vēatību failam
        /// </summary>
        /// <param name="defaultFileName"></param>
        /// <param name="defaultExtension"></param>
        /// <param name="filter"></param>
        /// <param name="checkFileExists"></param>
        public FileDialogOptions(string defaultFileName, string defaultExtension, string filter, bool checkFileExists = true)
            : this(defaultExtension, filter, checkFileExists)
        {
            // This runs after the chained constructor, so all four values are set. The shorter
            // constructor leaves DefaultFileName null.
            DefaultFileName = defaultFileName;
        }

        /// <summary>
        /// Konstruktors, kif sākotnējais nav norādīts faila nosaukums.
        /// </summary>
        public FileDialogOptions(string defaultExtension, string filter, bool checkFileExists = true)
        {
            // The filter uses the file dialog format of alternating description and pattern pairs
            // separated by '|', e.g. "Text|*.txt|All|*.*". A malformed string makes the dialog
            // throw when Filter is assigned.
            DefaultExtension = defaultExtension;
            Filter = filter;
            CheckFileExists = checkFileExists;
        }
        /// <summary>
        /// Iestata sākotnējo vērtību "Faila nosaukums".
        /// </summary>
        public string DefaultFileName
        {
            get;
            private set;
        }
        /// <summary>
        /// Iestata sākotnējo vērtību "Paplašinājums".
        /// </summary>
        public string DefaultExtension
        {
            get;
            private set;
        }
        /// <summary>
        /// Iestata sākotnējo vērtību uz filtru.
        /// Filtrs pieprasa vesta virknē norādīt vērtību pārī - šī visas filtrēšanas metodes pamatā izmanto
        /// vērtības ar paplašinājumiem.
        /// </summary>
        public string Filter
        {
            get;
            private set;
        }
        /// <summary>
        /// Iestata sākotnējo vērtību uz PATIESS, ja, atverot failu, jāpārbauda tā eksistence.
        /// </summary>
        public bool CheckFileExists
        {
            // Only OpenFile uses this value. SaveFile ignores it.
            get;
            private set;
        }
    }
}
