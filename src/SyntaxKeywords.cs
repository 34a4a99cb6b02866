/* SyntaxKeywords: the keyword of the invocations ConvertKeywordInvocations rewrites: object creation, as the pre-pass lower-cases VB "New". */
internal static class SyntaxKeywords
{
	public const string InvocationKeyword = "new";
}
