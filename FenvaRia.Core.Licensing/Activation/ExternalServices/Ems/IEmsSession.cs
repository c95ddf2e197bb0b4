/*
 * One working session with the EMS server: it reads product key information, activates against a
 * fingerprint, and creates or extends customer records; it is IDisposable, so callers dispose it
 * when done.
 */
using System;
using FenvaRia.Core.Licensing.Activation.ExternalServices.Ems.EmsFiles;

namespace FenvaRia.Core.Licensing.Activation.ExternalServices.Ems
{
    public interface IEmsSession : IDisposable
    {
        ProductKeyInformationFile GetInformation();
        string Activate(string fingerprint);
        void CreateCustomer(string firstName, string lastName, string emailAddress);
        void AddContactToCustomer(string customerId, string firstName, string lastName, string emailAddress);
        void UpdateProductKeyInformation(string productKey, string emailAddress);
    }
}
