/*
 * General helpers: an attribute filter on a member and an eager ForEach over any sequence, which
 * the broker uses on dictionary value collections and copied lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;

namespace FenvaRia.Licensing.Common.Extensions
{
    /// <summary>
    /// Extension methods for generic operations.
    /// </summary>
    public static class ExtensionMethods
    {
        /// <summary>
        /// Gets all attributes of the specified type from a <see cref="MemberInfo"/>
        /// </summary>
        /// <typeparam name="T">Attribute type to get</typeparam>
        /// <param name="member"><see cref="MemberInfo"/> to get the attributes from</param>
        /// <param name="inherit">CLR inherit-parameter</param>
        /// <returns>A list of attributes or an empty list</returns>
        public static IEnumerable<T> GetAttributes<T>(this MemberInfo member, bool inherit) where T : Attribute
        {
            // Keeps attributes of T or of any subclass of T; returns an empty sequence when none
            // match.
            return Attribute.GetCustomAttributes(member, inherit).OfType<T>();
        }

        /// <summary>
        /// Helper for ForEach-Loop method.
        /// </summary>
        /// <typeparam name="T">Type of object of the collection</typeparam>
        /// <param name="collection">Collection to loop through</param>
        /// <param name="lambda">Lambda to execute on each object</param>
        public static void ForEach<T>(this IEnumerable<T> collection, Action<T> lambda)
        {
            // Both arguments are checked before enumeration starts, so a null lambda fails even
            // for an empty collection.
            if (collection == null) throw new ArgumentNullException("collection");
            if (lambda == null) throw new ArgumentNullException("lambda");

            foreach (var item in collection)
            {
                // Runs immediately; the lambda may change each item, but adding to or removing
                // from the collection being enumerated makes a List enumerator throw.
                lambda(item);
            }
        }
    }
}
