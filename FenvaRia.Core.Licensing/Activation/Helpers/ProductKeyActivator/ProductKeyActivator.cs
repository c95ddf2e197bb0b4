/*
 * Shared base for product-key activators. It sends activation and registration requests through
 * IEmsNegotiator and logs each one, while subclasses decide where the fingerprint comes from.
 * Activate logs EMS failures and rethrows them. GetPossibleHaspContainer reduces license
 * information to distinct containers that have a production date.
 */
using System.Collections.Generic;
using System.Linq;
using FenvaRia.Core.Licensing.Activation.ExternalServices.Ems;
using FenvaRia.Core.Licensing.Activation.Helpers.Logging;
using FenvaRia.Core.Licensing.Activation.Models.License;
using FenvaRia.Core.Licensing.Extensions;

namespace FenvaRia.Core.Licensing.Activation.Helpers.ProductKeyActivator
{
    public abstract class ProductKeyActivator
    {
        protected ILog Logger { get; }
        protected IEmsNegotiator EmsNegotiator { get; }

        public abstract string GetFingerprint();

        protected ProductKeyActivator(IEmsNegotiator emsNegotiator, ILog logger)
        {
            EmsNegotiator = emsNegotiator;
            Logger = logger;
        }

        protected static void AddToListIfElementNotExistsAlready(IHaspContainer haspContainer, List<IHaspContainer> list)
        {
            // Duplicates are detected by Id alone with a linear scan, so the first container seen
            // for an Id is the one kept.
            if (!list.Exists(container => container.Id == haspContainer.Id))
            {
                list.Add(haspContainer);
            }
        }

        public string Activate(string productKey, string containerData)
        {
            try
            {
                Logger.Info("Activate " + productKey);
                string vendorToCustomerData = EmsNegotiator.ActivateProductKey(productKey, containerData);
                Logger.Info(productKey + " activated");

                return vendorToCustomerData;
            }
            catch (EmsException exception)
            {
                Logger.Error(exception.Message + " (" + productKey + ")");
                // A bare throw keeps the original stack trace; exceptions other than EmsException
                // pass through without the error log entry.
                throw;
            }
        }

        public void Register(string productKey, string emailAddress, string firstName, string lastName)
        {
            Logger.Info("Registration " + productKey + " - " + emailAddress);
            // No try block surrounds this call, so a failure skips the Registered log line and
            // reaches the caller unlogged.
            EmsNegotiator.RegisterProductKey(productKey, firstName, lastName, emailAddress);
            Logger.Info("Registered " + productKey + " - " + emailAddress);
        }

        protected IEnumerable<IHaspContainer> GetPossibleHaspContainer(IEnumerable<ILicenseInformation> licenseInformation)
        {
            List<IHaspContainer> haspContainers = new List<IHaspContainer>();

            licenseInformation
                .Where(information => !string.IsNullOrEmpty(information.HaspContainer.ProductionDate))
                .ForEach(information =>
                {
                    AddToListIfElementNotExistsAlready(information.HaspContainer, haspContainers);
                });

            return haspContainers;
        }
    }
}
