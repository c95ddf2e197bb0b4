/*
 * Reads an archive file into a map from entry name to text content.
 */
using System.Collections.Generic;

namespace FenvaRia.Core.Licensing.Activation.Helpers.TransferFile
{
    public interface ITextArchiveLoader
    {
        IDictionary<string, string> Load(string fileName);
    }
}
