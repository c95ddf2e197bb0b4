/*
 * Writes request archives from LicenseMetadata and response archives from named strings.
 */
using System.Collections.Generic;

namespace FenvaRia.Core.Licensing.Activation.Helpers.TransferFile
{
    public interface ILicenseArchiveSaver
    {
        void SaveRequestedLicenseData(string fileName, LicenseMetadata metadata);
        /// <summary>
        /// The file name comes last here but first in SaveRequestedLicenseData, so argument order
        /// differs between the two.
        /// </summary>
        void SaveLicenseDataResponse(IDictionary<string, string> vendorToCustomerStrings, string fileName);
    }
}
