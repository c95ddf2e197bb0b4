/*
 * License checks per feature id, Login with a product id and Logout, a refresh through
 * UpdateFeatures, and two feature listings, one of them filtered.
 */
using System.Collections.Generic;
using FenvaRia.Core.Licensing.Common.Models;

namespace FenvaRia.Core.Licensing.Common.Services
{
    public interface ILicenseService
    {
        bool IsLicensed(int featureId);
        bool HasPerpetualLicense(int featureId);
        void Login(int productId);
        void Logout();
        void UpdateFeatures();
        IEnumerable<Feature> Licenses { get; }
        IEnumerable<Feature> FilteredFeatures { get; }
    }
}
