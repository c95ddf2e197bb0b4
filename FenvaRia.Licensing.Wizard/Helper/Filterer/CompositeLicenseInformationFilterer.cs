/*
 * Chains several license-information filterers into one, passing each filterer the list returned
 * by the filterer before it, in list order, and returning the last result.
 */
using System.Collections.Generic;
using FenvaRia.Core.Licensing.Activation.Models.License;

namespace FenvaRia.Licensing.Wizard.Helper.Filterer
{
    public class CompositeLicenseInformationFilterer : ILicenseInformationFilterer
    {
        private readonly IList<ILicenseInformationFilterer> mFilterers;

        /// <summary>
        /// With no filterers the loop never runs, so the caller's list comes back as the very same
        /// object.
        /// </summary>
        public CompositeLicenseInformationFilterer()
        {
            mFilterers = new List<ILicenseInformationFilterer>();
        }

        public CompositeLicenseInformationFilterer(IList<ILicenseInformationFilterer> filterers)
        {
            // The caller's list reference is kept, so later changes to that list change the chain.
            mFilterers = filterers;
        }

        public IList<ILicenseInformation> GetFilteredLicenseInformation(IList<ILicenseInformation> unfilteredLicenseInformation)
        {
            foreach (var filterer in mFilterers)
            {
                unfilteredLicenseInformation = filterer.GetFilteredLicenseInformation(unfilteredLicenseInformation);
            }
            return unfilteredLicenseInformation;
        }
    }
}
