using System;
using System.Collections.Generic;

/* Finds a library type among those of one simple name by its full name (or a name it ends with: "Generic.List") and its number of type parameters. */
internal static class GenericTypeLookup
{
	public static T Find<T>(string typeFullName, int arity, List<T> types) where T : class, IGenericTypeInfo
	{
		foreach (T type in types)
		{
			if (type.Arity == arity && (string.Equals(type.Name, typeFullName, StringComparison.OrdinalIgnoreCase) || type.Name.EndsWith("." + typeFullName, StringComparison.OrdinalIgnoreCase)))
			{
				return type;
			}
		}
		return null;
	}
}
