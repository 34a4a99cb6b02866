using System;
using System.Collections.Generic;

/*
Copies of the collections a state object holds, so that a copied state can change its collections without changing
the original's: each item is kept as it is, or copied by the function given. A missing collection stays missing.
*/
internal static class _g898
{
	public static List<T> _g717<T>(List<T> items, Func<T, T> copyItem = null) => CopyOf(items, copyItem);

	public static IReadOnlyList<T> _g717<T>(IReadOnlyList<T> items, Func<T, T> copyItem = null) => CopyOf(items, copyItem);

	private static List<T> CopyOf<T>(IReadOnlyList<T> items, Func<T, T> copyItem)
	{
		if (items == null)
			return null;
		List<T> copy = new List<T>(items.Count);
		foreach (T item in items)
			copy.Add(copyItem == null ? item : copyItem(item));
		return copy;
	}

	// the copy has the same top
	public static Stack<T> _g717<T>(Stack<T> items, Func<T, T> copyItem = null)
	{
		if (items == null)
			return null;
		T[] topFirst = items.ToArray();
		Stack<T> copy = new Stack<T>(topFirst.Length);
		for (int i = topFirst.Length - 1; i >= 0; i--)
			copy.Push(copyItem == null ? topFirst[i] : copyItem(topFirst[i]));
		return copy;
	}

	public static HashSet<T> _g717<T>(HashSet<T> items)
	{
		return items == null ? null : new HashSet<T>(items, items.Comparer);
	}

	public static Dictionary<TKey, TValue> _g717<TKey, TValue>(Dictionary<TKey, TValue> items)
	{
		return items == null ? null : new Dictionary<TKey, TValue>(items, items.Comparer);
	}
}
