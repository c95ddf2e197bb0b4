/*
 * Stand-in for the file type of the key runtime's .NET API, which no package
 * serves. Hasp.GetFile returns it; the core reads nothing from it, so it has no members.
 */
namespace Aladdin.HASP
{
    /// <summary>
    /// A memory file of a key, as Hasp.GetFile returns it.
    /// </summary>
    public sealed class HaspFile
    {
        internal HaspFile()
        {
        }
    }
}
