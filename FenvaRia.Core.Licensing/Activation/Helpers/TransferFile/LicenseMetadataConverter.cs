/*
 * Converts LicenseMetadata to and from XML text by delegating both directions to the injected
 * serializer. The saver uses ToXmlString to write the metadata entry, and the loader uses
 * FromXmlString to read it.
 */
namespace FenvaRia.Core.Licensing.Activation.Helpers.TransferFile
{
    public class LicenseMetadataConverter : ILicenseMetadataConverter
    {
        private readonly IXmlDataSerializer<LicenseMetadata> mXmlDataSerializer;

        public LicenseMetadataConverter(IXmlDataSerializer<LicenseMetadata> xmlDataSerializer)
        {
            mXmlDataSerializer = xmlDataSerializer;
        }

        public string ToXmlString(LicenseMetadata metadata)
        {
            return mXmlDataSerializer.Serialize(metadata);
        }

        public LicenseMetadata FromXmlString(string xmlString)
        {
            return mXmlDataSerializer.Deserialize(xmlString);
        }
    }
}
