/*
 * Marks a class, at most once and not for its subclasses, with a name that pairs it with a
 * view-model class carrying the same ViewModelAttribute name.
 */
using System;

namespace FenvaRia.Licensing.Common.DataTemplates
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class ViewAttribute : Attribute
    {
        private readonly string mName;

        public ViewAttribute(string name)
        {
            mName = name;
        }

        public string Name
        {
            get
            {
                return mName;
            }
        }
    }
}
