/*
 * GetInfo combines scope and format documents with a vendor string; Update takes XML.
 */
namespace FenvaRia.Core.Licensing.Activation.ExternalServices.Hasp
{
    public interface IHaspCaller
    {
        string GetInfo(string scope, string format, string vendor);
        string Update(string xml);
    }
}
