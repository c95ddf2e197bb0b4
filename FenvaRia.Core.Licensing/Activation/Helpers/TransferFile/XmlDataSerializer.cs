/*
 * Converts objects to and from XML strings with DataContractSerializer.
 */
using System.IO;
using System.Runtime.Serialization;
using System.Xml;

namespace FenvaRia.Core.Licensing.Activation.Helpers.TransferFile
{
    public class XmlDataSerializer<TData> : IXmlDataSerializer<TData>
    {
        public string Serialize(TData data)
        {
            using (var stringWriter = new StringWriter())
            {
                // The XmlWriter is disposed before ToString so that all buffered output reaches
                // the string; writing to a StringWriter declares utf-16 encoding.
                using (var writer = XmlWriter.Create(stringWriter))
                {
                    // Serialize uses the runtime type while Deserialize uses TData, so text
                    // round-trips when the object is exactly a TData.
                    var serializer = new DataContractSerializer(data.GetType());
                    serializer.WriteObject(writer, data);
                }

                return stringWriter.ToString();
            }
        }

        public TData Deserialize(string xmlString)
        {
            using (var reader = XmlReader.Create(new StringReader(xmlString)))
            {
                var serializer = new DataContractSerializer(typeof(TData));
                return (TData)serializer.ReadObject(reader);
            }
        }
    }
}
