/* NumericText: descriptive names of the numeric text helper Copyright_LorriVik_g2251. */
internal static class NumericText
{
	public static bool IsInteger(string text) => Copyright_LorriVik_g2251.Copyright_LorriVik_g2256(text);

	public static string ToZeroBasedDimension(string dimension) => Copyright_LorriVik_g2251._g2289(dimension);
}
