/*
 * Provides a ready-made default filter: a fixed composite chain that holds the zero-id feature
 * filterer, with every call passed straight to it.
 */
using System.Collections.Generic;
using FenvaRia.Core.Licensing.Activation.Models.License;

namespace FenvaRia.Licensing.Wizard.Helper.Filterer
{
    public class GeneralCompositeLicenseInformationFilterer : ILicenseInformationFilterer
    {
        private readonly ILicenseInformationFilterer mFilterer;

        public GeneralCompositeLicenseInformationFilterer()
        {
            // Any filterer added here joins the default chain, and its position matters because
            // each filterer sees only the previous one's output.
            mFilterer = new CompositeLicenseInformationFilterer(new List<ILicenseInformationFilterer>
            {
               new ZeroIdFeaturesLicenseInformationFilterer( )
            });
        }

        public IList<ILicenseInformation> GetFilteredLicenseInformation(IList<ILicenseInformation> unfilteredLicenseInformation)
        {
            return mFilterer.GetFilteredLicenseInformation(unfilteredLicenseInformation);
        }
    }
}
