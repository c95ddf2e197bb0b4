/*
 * Saves named vendor-to-customer strings to one file; it takes a concrete Dictionary, whereas
 * ILicenseArchiveSaver accepts IDictionary.
 */
using System.Collections.Generic;

namespace FenvaRia.Core.Licensing.Activation.Helpers.TransferFile
{
    public interface IVendorToCustomerArchiveSaver
    {
        void Save(Dictionary<string, string> vendorToCustomerStrings, string fileName);
    }
}
