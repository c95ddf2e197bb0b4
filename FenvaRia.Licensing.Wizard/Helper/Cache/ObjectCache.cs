/*
 * Holds objects in a list matched by their exact runtime type, so a derived class never matches a
 * request for its base. Add first removes an object of the same type, so it replaces it. Get
 * returns the first object whose type equals the requested one, or null when there is none.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
#endregion

namespace FenvaRia.Licensing.Wizard.Helper.Cache
{
    public class ObjectCache<TBase> : IObjectCache<TBase>
    {
        public ObjectCache()
        {
            Objects = new List<TBase>();
        }

        public IList<TBase> Objects { get; private set; }

        public void Add(TBase obj)
        {
            // GetType on a null obj throws a NullReferenceException, so null cannot be added.
            var type = obj.GetType();
            if (Exist(type))
                Clear(type);

            Objects.Add(obj);
        }

        public TDerived Get<TDerived>()
        {
            var type = typeof(TDerived);

            var result = Objects.FirstOrDefault(x => x.GetType() == type);

            return (TDerived) (object) result;
        }


        public void Clear<TDerived>()
        {
            Clear(typeof(TDerived));
        }

        private void Clear(Type type)
        {
            var first = Objects.FirstOrDefault(x => x.GetType() == type);
            Objects.Remove(first);
        }

        private bool Exist(Type type)
        {
            return Objects.FirstOrDefault(x => x.GetType() == type) != null;
        }
    }
}
