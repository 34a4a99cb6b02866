using System;
using System.Collections.Generic;

/* The name opgi.cs gives the collection copies of _g898. */
internal static class CollectionUtility
{
	public static Dictionary<TKey, TValue> ShallowCopy<TKey, TValue>(Dictionary<TKey, TValue> items) => _g898._g717(items);

	public static List<T> ShallowCopy<T>(List<T> items, Func<T, T> copyItem) => _g898._g717(items, copyItem);

	public static Stack<T> ShallowCopy<T>(Stack<T> items, Func<T, T> copyItem) => _g898._g717(items, copyItem);
}
