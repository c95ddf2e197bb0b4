/*
 * Builds a zip archive in memory, with one text entry per map pair, and passes the finished stream
 * to the injected file writer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace FenvaRia.Core.Licensing.Activation.Helpers.TransferFile
{
    public class TextArchiveSaver : ITextArchiveSaver
    {
        private readonly IFileStreamWriter mFileStreamWriter;

        public TextArchiveSaver(IFileStreamWriter fileStreamWriter)
        {
            mFileStreamWriter = fileStreamWriter;
        }

        public void Save(Dictionary<string, string> archiveNameToContent, string fileName)
        {
            // An empty map is rejected with an ArgumentException before anything is written.
            if (archiveNameToContent.Count == 0)
            {
                throw new ArgumentException("Sequence contains no elements", nameof(archiveNameToContent));
            }

            using (var memoryStream = new MemoryStream())
            {
                // leaveOpen keeps memoryStream usable after the archive is disposed; the archive
                // must be disposed first so its directory is written before the file write.
                using (var archive = new ZipArchive(memoryStream, ZipArchiveMode.Create, true))
                {
                    foreach (var nameContentPair in archiveNameToContent)
                    {
                        // Disposing the writer flushes its buffer into the entry, and the text is
                        // written as UTF-8.
                        using (var stream = archive.CreateEntry(nameContentPair.Key).Open())
                        using (var writer = new StreamWriter(stream))
                        {
                            writer.Write(nameContentPair.Value);
                        }
                    }
                }

                mFileStreamWriter.Write(memoryStream, fileName);
            }
        }
    }
}
