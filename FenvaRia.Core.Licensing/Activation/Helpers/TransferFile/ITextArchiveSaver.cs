/*
 * Saves name-to-text entries as one archive; it needs a concrete Dictionary, while the loader
 * returns IDictionary.
 */
using System.Collections.Generic;

namespace FenvaRia.Core.Licensing.Activation.Helpers.TransferFile
{
    public interface ITextArchiveSaver
    {
        void Save(Dictionary<string, string> archiveNameToContent, string fileName);
    }
}
