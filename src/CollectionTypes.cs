using System;

/* CollectionTypes: what LoopConverter needs to know of a collection type to type a For Each variable: whether its elements are key/value pairs. */
internal static class CollectionTypes
{
	private static readonly string[] DictionaryNames = { "Dictionary", "IDictionary", "IReadOnlyDictionary", "SortedDictionary", "SortedList", "ConcurrentDictionary", "ReadOnlyDictionary", "ImmutableDictionary", "ImmutableSortedDictionary" };

	// the (generic) type name, qualified or not and without its type arguments, is a dictionary: For Each over it yields KeyValuePair elements
	public static bool IsDictionary(string typeName)
	{
		string name = typeName.Trim();
		int arguments = name.IndexOfAny(new[] { '(', '<' });
		if (arguments > -1)
			name = name.Substring(0, arguments).TrimEnd();
		name = name.Substring(name.LastIndexOf('.') + 1);
		return Array.Exists(DictionaryNames, n => string.Equals(n, name, StringComparison.OrdinalIgnoreCase));
	}
}
