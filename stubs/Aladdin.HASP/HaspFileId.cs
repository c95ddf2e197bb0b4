/*
 * Stand-in for the file ids of the key runtime's .NET API, which no package
 * serves. Only HaspWrapper's GetFile signature names it; the core uses no member.
 */
namespace Aladdin.HASP
{
    /// <summary>
    /// Names a memory file of a key.
    /// </summary>
    public enum HaspFileId
    {
    }
}
