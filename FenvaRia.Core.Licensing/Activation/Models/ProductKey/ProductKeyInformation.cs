using System.Collections.Generic;
using FenvaRia.Core.Licensing.Activation.ExternalServices.Ems;

namespace FenvaRia.Core.Licensing.Activation.Models.ProductKey
{
    /// <summary>
    /// What the entitlement service tells about one product key: its id, how many activations it
    /// holds in total and still has, the products it licenses and whether it needs registration.
    /// </summary>
    public class ProductKeyInformation
    {
        public ProductKeyInformation(string productKey, int totalEntitled, int available,
            IList<LicensedObject> licensedObjects, RegistrationRequiringLevel registrationRequiringLevel)
        {
            ProductKey = productKey;
            TotalEntitled = totalEntitled;
            Available = available;
            LicensedObjects = licensedObjects;
            RegistrationRequiringLevel = registrationRequiringLevel;
        }

        /// <summary>
        /// The product key id.
        /// </summary>
        public string ProductKey { get; }

        /// <summary>
        /// Activations the key holds in total.
        /// </summary>
        public int TotalEntitled { get; }

        /// <summary>
        /// Activations the key still has.
        /// </summary>
        public int Available { get; }

        /// <summary>
        /// The products the key licenses.
        /// </summary>
        public IList<LicensedObject> LicensedObjects { get; }

        /// <summary>
        /// Whether the key must, should or need not be registered before activation.
        /// </summary>
        public RegistrationRequiringLevel RegistrationRequiringLevel { get; }
    }
}
