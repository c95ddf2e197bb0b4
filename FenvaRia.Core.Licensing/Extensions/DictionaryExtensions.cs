/*
 * Extends dictionaries with two helpers: one keeps a list of values per key and creates each list
 * on first use, and one compares two dictionaries by their key and value pairs. Comparing ignores
 * the order of entries, and the two-argument overload passes a null comparer so that the default
 * equality of the value type is used.
 */
namespace FenvaRia.Core.Licensing.Extensions
{
	using System;
	using System.Collections.Generic;

	/// <summary>
	/// Extension methods for dictionaries
	/// </summary>
	public static class DictionaryExtensions
	{
		/// <summary>
		/// Adds a value to a list in a dictionary. Handles the creation and management of the list. Additional will insert an additional value if the key already has a value.
		/// </summary>
		/// <typeparam name="TKey">The generic type for the dictionary key</typeparam>
		/// <typeparam name="TList">The generic type for the list of values. This list type must implement IList of type TValue.</typeparam>
		/// <typeparam name="TValue">The generic type for the dictionary value</typeparam>
		/// <param name="dict">The this parameter added through extension methods</param>
		/// <param name="key">The dictionary key</param>
		/// <param name="value">The list value</param>
		public static void AddToValueList<TKey, TList, TValue>(this IDictionary<TKey, TList> dict, TKey key, TValue value) where TList : IList<TValue>, new()
		{
			// When the key already has a list, the value is appended to it and no new list is
			// made, so duplicate values are kept.
			if (dict.ContainsKey(key))
			{
				dict[key].Add(value);

				return;
			}

			// The new() constraint guarantees a parameterless constructor. Example: on an empty
			// dictionary, adding ("a", 1) creates a List<int> holding 1, and a second call adding
			// ("a", 2) finds the key and gives {1, 2}.
			var newList = new TList();

			// The empty list is stored first and then read back through the indexer to receive the
			// value.
			dict.Add(key, newList);
			dict[key].Add(value);
		}

		/// <summary>
		/// Compares two dictionaries for equality considering the key as an arbitrarily ordered set
		/// </summary>
		/// <typeparam name="TKey">The generic type of the dictionary key.</typeparam>
		/// <typeparam name="TValue">The generic type of the dictionary value.</typeparam>
		/// <param name="first">The first dictionary to compare.</param>
		/// <param name="second">The second dictionary to compare.</param>
		/// <returns>Whether or not the items in the dictionaries are equal.</returns>
		public static bool DictionaryEqual<TKey, TValue>(this IDictionary<TKey, TValue> first, IDictionary<TKey, TValue> second)
		{
			return first.DictionaryEqual(second, null);
		}

		/// <summary>
		/// Compares two dictionaries for equivalence.
		/// </summary>
		/// <typeparam name="TKey">The key type of the dictionaries.</typeparam>
		/// <typeparam name="TValue">The value type of the dictionaries.</typeparam>
		/// <param name="first">The first dictionary.</param>
		/// <param name="second">The second dictionary.</param>
		/// <param name="valueComparer">The comparison function for values. This can be null to use the default comparison function.</param>
		/// <returns>Whether or not the keys and associated values in the dictionaries are the same.</returns>
		public static bool DictionaryEqual<TKey, TValue>(this IDictionary<TKey, TValue> first, IDictionary<TKey, TValue> second, IEqualityComparer<TValue> valueComparer)
		{
			// Same reference, including both being null, counts as equal without looking at any
			// entries.
			if (first == second)
			{
				return true;
			}

			if ((first == null) || (second == null)) 
			{ 
				return false; 
			}

			// Equal counts plus every key of the first being found in the second prove the key
			// sets match, because a dictionary's keys are unique.
			if (first.Count != second.Count) 
			{ 
				return false; 
			}

			valueComparer = valueComparer ?? EqualityComparer<TValue>.Default;

			foreach (var kvp in first)
			{
				// The lookup uses the second dictionary's own key comparer, so keys that differ
				// only in a way it ignores still match.
				if (!second.TryGetValue(kvp.Key, out TValue value)) 
				{ 
					return false; 
				}

				if (!valueComparer.Equals(kvp.Value, value)) 
				{ 
					return false; 
				}
			}

			return true;
		}
	}
}
