/*
 * Writes the contents of a MemoryStream to a file with the given name.
 */
using System.IO;

namespace FenvaRia.Core.Licensing.Activation.Helpers.TransferFile
{
    public interface IFileStreamWriter
    {
        void Write(MemoryStream memoryStream, string fileName);
    }
}
