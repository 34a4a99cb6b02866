/* ExpressionExtraction: the bounds of a keyword invocation, from the keyword to the ')' closing its argument list. */
internal static class ExpressionExtraction
{
	// expressionStart: the keyword; argumentsCloseIndex: the ')' matching the '(' at argumentsOpenIndex; false if the argument list does not close
	public static bool GetInvocationBounds(ref string statement, ref int keywordIndex, ref int argumentsOpenIndex, out int expressionStart, out int argumentsCloseIndex)
	{
		expressionStart = keywordIndex;
		argumentsCloseIndex = BracketMatching._g323(statement, argumentsOpenIndex);
		return argumentsCloseIndex > -1;
	}
}
