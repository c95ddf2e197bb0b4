/*
 * Generic XML round trip: Serialize turns a TData into a string and Deserialize reverses it.
 */
using System.Xml.Serialization;

namespace FenvaRia.Core.Licensing.Activation.Helpers.TransferFile
{
    public interface IXmlDataSerializer<TData>
    {
        string Serialize(TData data);

        TData Deserialize(string xmlString);
    }
}
