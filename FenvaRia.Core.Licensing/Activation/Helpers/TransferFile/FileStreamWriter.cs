/*
 * Copies a whole memory stream into a newly created file, replacing any existing file of that
 * name.
 */
using System.IO;

namespace FenvaRia.Core.Licensing.Activation.Helpers.TransferFile
{
    public class FileStreamWriter : IFileStreamWriter
    {
        public void Write(MemoryStream memoryStream, string fileName)
        {
            using (var fileStream = File.Create(fileName))
            {
                // Rewinds first, because a freshly written stream sits at its end and would
                // otherwise copy nothing.
                memoryStream.Seek(0, SeekOrigin.Begin);
                memoryStream.CopyTo(fileStream);
            }
        }
    }
}
