/* ExpressionParser: the word (dotted name) after an index and the word before it, from the word helper CodeWords. */
internal static class ExpressionParser
{
	public static string GetSyntaxAfterNewOp(string statement, int index) => CodeWords._g2087(statement, index);

	public static string PreviousToken(string statement, int index) => CodeWords._g2083(statement, index);
}
