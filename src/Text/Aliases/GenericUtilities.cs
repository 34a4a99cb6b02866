/* GenericUtilities: descriptive names of the type argument helper _g2059. */
internal static class GenericUtilities
{
	public static string ConvertTypeArguments(string typeArguments) => _g2059._g2072(typeArguments);

	public static int CountTypeArguments(string typeArguments) => _g2059._g2068(typeArguments);

	public static string GetTypeArgumentList(string typeArguments) => _g2059._g2074(typeArguments);
}
