/* LexicalHelper: CTypeClass's test for a plain number literal (forwarder to Copyright_LorriVik_g2251). */
internal static class LexicalHelper
{
	// digits with at most one decimal point, no sign or suffix: "10", "1.5"
	public static bool isNumber(string text) => Copyright_LorriVik_g2251._g2253(text);
}
