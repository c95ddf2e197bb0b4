/*
 * Exposes one parameterless Start method for beginning license information collection.
 */
namespace FenvaRia.Licensing.Wizard.Helper
{
    public interface ILicenseInformationCollector
    {
        void Start();
    }
}
