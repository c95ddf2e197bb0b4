/*
 * Plain carrier for one collection pass: the raw containers text, the update info text for each
 * container id, and the host fingerprint text, all as returned by the HASP caller.
 */
using System.Collections.Generic;

namespace FenvaRia.Core.Licensing.Activation.Helpers.TransferFile
{
    public class LicenseData
    {
        public LicenseData(string containersString, Dictionary<string, string> customerToVendorStrings,
            string fingerprintString)
        {
            ContainersString = containersString;
            CustomerToVendorStrings = customerToVendorStrings;
            FingerprintString = fingerprintString;
        }

        public string ContainersString { get; }

        public Dictionary<string, string> CustomerToVendorStrings { get; }

        public string FingerprintString { get; }
    }
}
