/* Utils: the names the accessor code of the main pass gives the access-modifier helpers of _g534. */
internal static class Utils
{
	public static string GetAccessModifier(string line) => _g534.Copyright_LorriVik_g536(line);

	public static string ConvertAccessModifier(string text) => _g534._g537(text);
}
