using System;
using System.Collections.Generic;

/*
LINQ names the core library's rule set knows although no type of it declares them as members: the query methods VB calls without
parentheses ("list.Count", "q.ToList") and the types whose instances take them, and the method names "x.Name" must not be taken
to call without parentheses, because other types have a property or event of that name.
*/
internal static class LinqTypeData
{
	// types VB code calls LINQ methods on as if they were members of their own
	public static readonly IReadOnlyList<string> PseudoIsExtensionMethodTypes = new[] { "Enumerable", "Queryable" };

	// LINQ methods VB calls without parentheses
	public static readonly IReadOnlyList<string> PseudoLinqMethods = new[]
	{
		"Any", "AsEnumerable", "AsQueryable", "Average", "Count", "Distinct", "First", "FirstOrDefault", "Last", "LastOrDefault", "LongCount",
		"Max", "Min", "Reverse", "Single", "SingleOrDefault", "Sum", "ToArray", "ToList", "ToString"
	};

	// functions of this name are also properties (List.Count, LinkedList.First, SortedSet.Max)
	private static readonly HashSet<string> PropertyNamesakes = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "Count", "First", "Last", "Max", "Min", "Keys", "Values" };

	// Subs of this name are also events (Control.Click, Form.Load)
	private static readonly HashSet<string> EventNamesakes = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "Click", "Closed", "Disposed", "Enter", "Leave", "Load", "Paint", "Resize" };

	public static bool IsBooleanConstrainedMethod(string name)
	{
		return PropertyNamesakes.Contains(name);
	}

	public static bool IsBooleanEffectedMethod(string name)
	{
		return EventNamesakes.Contains(name);
	}
}
