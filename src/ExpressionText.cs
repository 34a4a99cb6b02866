/* ExpressionText: the text from an index on, empty when the index lies past its end (the final pass reads the name of a #define / #undef this way). */
internal static class ExpressionText
{
	public static string SafeSubstring(string text, int start)
	{
		return start < text.Length ? text.Substring(start) : "";
	}
}
