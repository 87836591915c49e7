/*
 * Returns the stored value for a key; otherwise it calls the resolver once, stores the result
 * under that key and returns it for reuse.
 */
using System;
using System.Collections.Generic;

namespace SellaDor.Extensions
{
	public static class DictionaryExtensions
	{
		public static TValue TryGetOrCreateNew<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key,
		                                                     Func<TValue> defaultValueResolver)
		{
			if (!dictionary.TryGetValue(key, out TValue value))
			{
				value = defaultValueResolver();
				dictionary[key] = value;
			}

			return value;
		}
	}
}
