/*
 * Turns available-containers data into a list of ILicenseInformation records.
 */
using System.Collections.Generic;
using FenvaRia.Core.Licensing.Activation.Models.License;

namespace FenvaRia.Core.Licensing.Activation.ExternalServices.Hasp.HaspFiles
{
    public interface IAvailableContainersHaspFile
    {
        IList<ILicenseInformation> ParseValue();
    }
}
