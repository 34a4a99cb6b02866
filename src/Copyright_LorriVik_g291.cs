using System;
using System.Collections.Generic;

/*
The types a snippet conversion uses (the passes record them while CurrentLine._g87 is set): the user types it declares,
the base types and the types its conversions name, each once, compared as VB compares names.
*/
internal static class Copyright_LorriVik_g291
{
	private static readonly HashSet<string> usedTypes = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

	public static void _g294(string typeName)
	{
		usedTypes.Add(typeName);
	}
}
