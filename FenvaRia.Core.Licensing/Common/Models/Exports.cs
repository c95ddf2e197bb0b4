/*
 * Bit flags that combine, e.g. Local | Network gives 1 + 4 = 5; None is zero.
 */
using System;

namespace FenvaRia.Core.Licensing.Common.Models
{
    [Flags]
    public enum Exports
    {
        None = 0,
        Local = 1 << 0,
        Display = 1 << 1,
        Network = 1 << 2,
    }
}
