/*
 * Stand-in for the version type of the key runtime's .NET API, which no package
 * serves. Only HaspWrapper's GetApiVersion signature names it; the core uses no member.
 */
namespace Aladdin.HASP
{
    /// <summary>
    /// The version of the runtime's API, as Hasp.GetApiVersion returns it.
    /// </summary>
    public sealed class HaspVersion
    {
        internal HaspVersion()
        {
        }
    }
}
