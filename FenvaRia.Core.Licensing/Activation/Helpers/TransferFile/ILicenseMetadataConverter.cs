/*
 * Converts LicenseMetadata to an XML string and back, as a round-trip pair.
 */
namespace FenvaRia.Core.Licensing.Activation.Helpers.TransferFile
{
    public interface ILicenseMetadataConverter
    {
        string ToXmlString(LicenseMetadata metadata);
        LicenseMetadata FromXmlString(string xmlString);
    }
}
