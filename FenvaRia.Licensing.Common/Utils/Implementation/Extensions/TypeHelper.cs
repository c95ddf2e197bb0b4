/*
 * Small reflection and casting helpers used by the view-model and dialog code: an unchecked cast,
 * wrappers that turn LINQ sequences into the System.ComponentModel collection types, and an
 * attribute filter over a member.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.ComponentModel;

namespace Utils.Implementation.Extensions
{
    /// <summary>
    /// Extensions for System.Type.
    /// </summary>
    public static class TypeHelper
    {
        /// <summary>
        /// Casts an object to the requested type
        /// </summary>
        /// <typeparam name="T">Type of the result</typeparam>
        /// <param name="source">Object to cast</param>
        /// <returns>The object cast to <typeparamref name="T"/></returns>
        public static T DoCast<T>(this object source)
        {
            // A plain cast, so for a reference type null passes through as null, an incompatible
            // object throws InvalidCastException, and unboxing null into a value type throws
            // NullReferenceException.
            return (T) source;
        }

        /// <summary>
        /// Converts an instance of <see cref="IEnumerable&lt;PropertyDescriptor&gt;"/> to an instance of
        /// <see cref="PropertyDescriptorCollection"/>.
        /// </summary>
        /// <param name="source">Source object</param>
        /// <returns>Instance of <see cref="PropertyDescriptorCollection"/></returns>
        public static PropertyDescriptorCollection AsPropertiesCollection(this IEnumerable<PropertyDescriptor> source)
        {
            // ToArray enumerates the sequence once here, so the collection is a snapshot and later
            // changes to the source do not show up in it.
            return new PropertyDescriptorCollection(source.ToArray());
        }

        /// <summary>
        /// Converts an instance of <see cref="IEnumerable&lt;Attribute&gt;"/> to an instance of
        /// <see cref="AttributeCollection"/>.
        /// </summary>
        /// <param name="source">Source object</param>
        /// <returns>Instance of <see cref="AttributeCollection"/></returns>
        public static AttributeCollection AsAttributeCollection(this IEnumerable<Attribute> source)
        {
            return new AttributeCollection(source.ToArray());
        }

        /// <summary>
        /// Gets all attributes of the specified type from a <see cref="MemberInfo"/>
        /// </summary>
        /// <typeparam name="T">Attribute type to get</typeparam>
        /// <param name="member"><see cref="MemberInfo"/> to get the attributes from</param>
        /// <param name="inherit">CLR inherit-parameter</param>
        /// <returns>A list of attributes or an empty list</returns>
        public static IEnumerable<T> GetAttributes<T>(this MemberInfo member, bool inherit) where T : Attribute
        {
            // The is T test also keeps subclasses of T, so asking for a base attribute type
            // returns derived attributes too; with no match the result is empty, never null.
            return Attribute.GetCustomAttributes(member, inherit).OfType<T>();
        }
    }
}
