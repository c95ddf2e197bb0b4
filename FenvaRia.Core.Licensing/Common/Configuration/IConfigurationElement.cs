/*
 * Lets a configuration element supply its own key, typed as object.
 */
namespace FenvaRia.Core.Licensing.Common.Configuration
{
    public interface IConfigurationElement
    {
        object GetElementKey();
    }
}
