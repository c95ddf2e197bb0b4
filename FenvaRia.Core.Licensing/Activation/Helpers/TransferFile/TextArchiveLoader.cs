/*
 * Opens a zip file and reads every entry as text into a map keyed by entry name.
 */
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace FenvaRia.Core.Licensing.Activation.Helpers.TransferFile
{
    public class TextArchiveLoader : ITextArchiveLoader
    {
        public IDictionary<string, string> Load(string fileName)
        {
            var archiveNameToContent = new Dictionary<string, string>();

            using (var archive = ZipFile.OpenRead(fileName))
            {
                foreach (var entry in archive.Entries)
                {
                    using (var stream = entry.Open())
                    using (var reader = new StreamReader(stream))
                    {
                        // Keys use Name, which drops folder paths, so two entries with the same
                        // name in different folders make Add throw; StreamReader decodes as UTF-8
                        // unless a byte order mark says otherwise.
                        archiveNameToContent.Add(entry.Name, reader.ReadToEnd());
                    }
                }
            }

            return archiveNameToContent;
        }
    }
}
