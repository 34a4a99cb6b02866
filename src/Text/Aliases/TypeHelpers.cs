/* TypeHelpers: descriptive name of the type argument helper _g2059 (the number of type arguments). */
internal static class TypeHelpers
{
	public static int GetTypeArgumentCount(string typeArguments) => _g2059._g2068(typeArguments);
}
