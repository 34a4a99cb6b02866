using System.Collections.Generic;

/* TypeHelper: generic types at a reference to a user member: the number of type parameters, the C# type argument list, and
   what a type parameter stands for at a call (the call's type arguments, the qualifier's declared type, the arguments passed). */
internal static class TypeHelper
{
	public static int CountTypeParameters(string typeArguments) => _g2059._g2068(typeArguments);

	public static string GetGenericSuffix(string typeArguments) => _g2059._g2073(typeArguments);

	// the type standing for the type parameter key at a reference: for a method type parameter the one at its place in the call's
	// type arguments (typeHint, "<int, string>"), for a type parameter of the member's type the one in the qualifier's declared type;
	// the parts of that type replace typeName and typeArguments and go before arraySuffix (in C# form unless keepSourceNames);
	// false when key is no type parameter or nothing tells what it stands for
	public static bool TryResolveGenericType(string typeHint, TypeKey key, string qualifier, ref string typeName, ref string typeArguments, ref string arraySuffix, bool keepSourceNames)
	{
		string argument = "";
		if (key.Copyright_LorriVik_g766 > -1)
		{
			argument = typeHint.Length > 0 ? _g2059._g2065(typeHint, key.Copyright_LorriVik_g766) : "";
		}
		else if (key.Index > -1 && qualifier.Length > 0 && _g4564._g3835._g2473(qualifier.TrimEnd('.'), out string _, out string qualifierArguments, out string _) && qualifierArguments.Length > 0)
		{
			argument = _g2059._g2065(qualifierArguments, key.Index);
		}
		if (argument.Length == 0)
		{
			return false;
		}
		_g2490._g2528(argument, out string name, out string arguments, out string suffix);
		if (!keepSourceNames)
		{
			name = TypeNameConverter.ConvertTypeName(name);
			TypeArgumentHelper.Normalize(ref arguments, ref suffix);
		}
		typeName = name;
		typeArguments = arguments;
		arraySuffix = suffix + arraySuffix;
		return true;
	}

	// the type arguments of a call of a generic method written without them ("<int>"), from the types of the arguments given for
	// parameters whose type is a method type parameter; "" if one of them stays unknown
	public static string InferTypeHint(string arguments, IReadOnlyList<ParameterDescriptor> parameters)
	{
		if (parameters == null)
		{
			return "";
		}
		string[] values = _g3115.Copyright_LorriVik_g3161(arguments, ',', true);
		List<string> inferred = new List<string>();
		for (int i = 0; i < values.Length && i < parameters.Count; i++)
		{
			int index = parameters[i].Key.Copyright_LorriVik_g766;
			if (index < 0 || parameters[i].GenericArguments.Length > 0 || parameters[i].ArrayBounds.Length > 0)
			{
				continue;
			}
			while (inferred.Count <= index)
			{
				inferred.Add("");
			}
			if (inferred[index].Length == 0 && _g2770._g143(values[i], out string type, out string typeArguments, out string arraySuffix, false, false))
			{
				inferred[index] = type + typeArguments + arraySuffix;
			}
		}
		return inferred.Count == 0 || inferred.Contains("") ? "" : "<" + string.Join(", ", inferred) + ">";
	}
}
