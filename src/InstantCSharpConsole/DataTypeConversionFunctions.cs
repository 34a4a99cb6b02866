/* DataTypeConversionFunctions: descriptive names of the numeric text helper Copyright_LorriVik_g2251. */
internal static class DataTypeConversionFunctions
{
	public static int GetInteger(string text) => Copyright_LorriVik_g2251._g2278(text);

	public static bool IsInteger(string text) => Copyright_LorriVik_g2251.Copyright_LorriVik_g2256(text);

	public static bool IsIntegerLiteral(string text) => Copyright_LorriVik_g2251.Copyright_LorriVik_g2256(text);

	public static string MakeIntegerZeroBased(string index) => Copyright_LorriVik_g2251._g2289(index);
}
