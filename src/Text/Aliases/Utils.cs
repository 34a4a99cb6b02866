/* Utils: the names the accessor code of the main pass gives the access-modifier helpers of AccessModifiers. */
internal static class Utils
{
	public static string GetAccessModifier(string line) => AccessModifiers.Copyright_LorriVik_g536(line);

	public static string ConvertAccessModifier(string text) => AccessModifiers._g537(text);
}
