using System;
using System.Collections.Generic;

/* Method names the library rule sets leave out: those every type inherits from Object, and the parameterless conversions ("ToString", "ToArray"), which a call without parentheses does not need. */
internal static class CodeDictionaries
{
	private static readonly HashSet<string> ObjectMethods = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
	{
		"Equals", "Finalize", "GetHashCode", "GetType", "MemberwiseClone", "ReferenceEquals", "ToString"
	};

	public static bool IsIgnoredMethodName(string name)
	{
		return ObjectMethods.Contains(name);
	}

	// "To" and a capital: ToString, ToArray, ToUpper
	public static bool IsConversionMethodName(string name)
	{
		return name.Length > 2 && name.StartsWith("To", StringComparison.Ordinal) && char.IsUpper(name[2]);
	}
}
