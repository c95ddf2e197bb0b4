/*
 * Count trigger kinds; Undefined is listed first, so an unset value reads as Undefined.
 */
namespace FenvaRia.Core.Licensing.Common.Models
{
    public enum CountTrigger
    {
        Undefined, Station, Login, Process
    }
    
}
