/*
 * Three licensing modes; On is listed first, so it is the default value.
 */
namespace FenvaRia.Core.Licensing.Common.Configuration
{
    public enum LicensingMode
    {
        On,
        Ignore,
        Off
    }
}
