using System.Collections.Generic;

/* TypeHelper (the part outside the build): the type arguments a call of a user generic method infers from its arguments.
   The rest of TypeHelper is in src/Text/Aliases/TypeHelper.cs. */
internal static partial class TypeHelper
{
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
