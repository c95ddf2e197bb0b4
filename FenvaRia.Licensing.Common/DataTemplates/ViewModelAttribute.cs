/*
 * Marks a class, at most once and not passed to subclasses, with a name; ViewAttribute uses the
 * same name to mark its matching view class.
 */
using System;

namespace FenvaRia.Licensing.Common.DataTemplates
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class ViewModelAttribute : Attribute
    {
        private readonly string mName;

        public ViewModelAttribute(string name)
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
