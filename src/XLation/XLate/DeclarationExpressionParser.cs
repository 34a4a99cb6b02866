/* DeclarationExpressionParser: whether the text before a "new" declares a member named New (a VB constructor header "Sub New"), so "new" is no object creation. */
internal static class DeclarationExpressionParser
{
	public static bool IsDeclarationExpression(string textBefore)
	{
		return string.Equals(_g2077._g2083(textBefore, -1), _g3229._g3342, System.StringComparison.OrdinalIgnoreCase);
	}
}
