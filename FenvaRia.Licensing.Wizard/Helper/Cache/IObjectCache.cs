/*
 * Holds objects of a shared base type and fetches or clears them by derived type.
 */
using System.Collections.Generic;

namespace FenvaRia.Licensing.Wizard.Helper.Cache
{
    public interface IObjectCache<T>
    {
        IList<T> Objects { get; }
        void Add(T obj);
        TDerived Get<TDerived>();
        void Clear<TDerived>();
    }
}
