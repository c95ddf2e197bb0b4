/*
 * Adds two small helpers: one filters a member's custom attributes down to those of a given type,
 * and the other runs an action on each element of a sequence after checking both arguments.
 */
namespace FenvaRia.Core.Licensing.Extensions
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Reflection;

	/// <summary>
	/// Extension methods
	/// </summary>
	public static class ExtensionMethods
	{
		/// <summary>
		/// Returns the attributes contained on a member.
		/// </summary>
		/// <typeparam name="T">The type to check for.</typeparam>
		/// <param name="member">Member info to check for attributes.</param>
		/// <param name="inherit">Whether to also check the inheritance hierarchy.</param>
		/// <returns>An enumeration of the attributes on the member.</returns>
		public static IEnumerable<T> GetAttributes<T>(this MemberInfo member, bool inherit)
		{
			// OfType keeps every attribute assignable to T, so T may be a base class or interface;
			// no match yields an empty sequence.
			return Attribute.GetCustomAttributes(member, inherit).OfType<T>();
		}

		/// <summary>
		/// Executes a lambda for each element in a sequence.
		/// </summary>
		/// <typeparam name="T">The type for the sequence.</typeparam>
		/// <param name="collection">The sequence containing elements to be enumerated.</param>
		/// <param name="lambda">The lambda to execute for each element.</param>
		public static void ForEach<T>(this IEnumerable<T> collection, Action<T> lambda)
		{
			// Both checks run before any element is read, so a null argument throws before the
			// action has run.
			if (collection == null)
			{
				throw new ArgumentNullException("collection");
			}

			if (lambda == null)
			{
				throw new ArgumentNullException("lambda");
			}

			foreach (T x in collection)
			{
				lambda(x);
			}
		}
	}
}
