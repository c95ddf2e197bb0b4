/*
 * Reads both archive kinds back by file name: a request archive into HaspFileContent, and a
 * response archive into the vendor-to-customer files it holds.
 */
using System.Collections.Generic;
using FenvaRia.Core.Licensing.Activation.ExternalServices.Hasp.HaspFiles;

namespace FenvaRia.Core.Licensing.Activation.Helpers.TransferFile
{
    public interface ILicenseArchiveLoader
    {
        HaspFileContent LoadRequestedLicenseData(string fileName);
        IEnumerable<VendorToCustomerHaspFile> LoadLicenseDataResponse(string fileName);
    }
}
