using System.Collections.Generic;

/* TypeArguments: descriptive name of the type argument helper _g2059 (the arguments of a list). */
internal static class TypeArguments
{
	public static IReadOnlyList<string> Parse(string typeArguments) => _g2059.Arguments(typeArguments);

	public static IReadOnlyList<string> Split(string typeArguments) => _g2059.Arguments(typeArguments);
}
