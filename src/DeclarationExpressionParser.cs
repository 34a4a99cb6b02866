/* DeclarationExpressionParser: whether the text before a "new" declares a member named New (a VB constructor header "Sub New")
   or is only a member declaration's C# access ("public new string Name": the modifier a Shadows member takes), so "new" is no object creation. */
internal static class DeclarationExpressionParser
{
	private static readonly string[] AccessWords = { "public", "private", "protected", "internal" };

	public static bool IsDeclarationExpression(string textBefore)
	{
		return string.Equals(CodeWords._g2083(textBefore, -1), _g3229._g3342, System.StringComparison.OrdinalIgnoreCase) || (textBefore.Length > 0 && System.Array.TrueForAll(textBefore.Split(' '), word => System.Array.IndexOf(AccessWords, word) > -1));
	}
}
