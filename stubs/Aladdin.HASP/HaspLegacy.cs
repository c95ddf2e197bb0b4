/*
 * Stand-in for the legacy interface type of the key runtime's .NET API, which no
 * package serves. Only HaspWrapper's Legacy property names it; the core uses no member.
 */
namespace Aladdin.HASP
{
    /// <summary>
    /// The legacy interface of a session; this stand-in never hands one out.
    /// </summary>
    public sealed class HaspLegacy
    {
        private HaspLegacy()
        {
        }
    }
}
