using Xunit;

public class StatementRewriteTests
{
	[Theory]
	[InlineData("x = new int[6] {}", "x = new int[6]")]
	[InlineData("x = new int[] {}", "x = new int[] {}")]
	[InlineData("x = new int[,] {}", "x = new int[,] {}")]
	[InlineData("x = new int[2] {1, 2}", "x = new int[2] {1, 2}")]
	[InlineData("x = new int[2][] {}", "x = new int[2][]")] // a jagged array's size is in its first group
	[InlineData("x = new int[][] {}", "x = new int[][] {}")]
	public void EmptyInitializerGoesOnlyAfterASize(string statement, string expected)
	{
		BracketCleanup.RemoveCurlies(ref statement, statement.IndexOf('{'));
		Assert.Equal(expected, statement);
	}

	[Theory]
	[InlineData("x = {1, 2} ()", "x = {1, 2}")]
	[InlineData("x = {1, 2}(0)", "x = {1, 2}(0)")]
	public void OnlyEmptyParenthesesGo(string statement, string expected)
	{
		BracketCleanup.RemoveParentheses(ref statement, statement.IndexOf('('));
		Assert.Equal(expected, statement);
	}

	[Theory]
	[InlineData("2", true, false)]
	[InlineData("2.5F", true, true)]
	[InlineData("7UL", true, true)]
	[InlineData("1E3", false, false)]
	[InlineData("&HFF", false, false)]
	public void DecimalLiteralsWithOrWithoutTypeCharacter(string text, bool numeric, bool typed)
	{
		Assert.Equal(numeric, Conversions.IsNumericLiteral(text));
		Assert.Equal(typed, Conversions.HasTypeCharacter(text));
	}

	[Fact]
	public void KeywordInvocationGetsCSharpTypeArgumentsAndKeepsItsArguments()
	{
		string statement = "x = new Dict(Of String, List(Of Integer))(\")(\", 2).Count";
		int start = 4;
		int end = statement.IndexOf(".Count");
		GenericInvocation.Apply(new GenericInvocation("Dictionary", "(Of String, List(Of Integer))"), ref statement, ref start, ref end, out string expression);
		Assert.Equal("x = new Dictionary<String, List<Integer>>(\")(\", 2).Count", statement);
		Assert.Equal(statement.Substring(4, end - 4), expression);
	}

	[Theory]
	[InlineData("Public Sub", true)]
	[InlineData("Dim s As Sub2", false)]
	[InlineData("public", true)] // the modifier of a Shadows member: "public new string Name"
	[InlineData("protected internal", true)]
	[InlineData("return", false)]
	public void NewAfterSubOrAnAccessIsNoObjectCreation(string textBefore, bool expected) => Assert.Equal(expected, DeclarationExpressionParser.IsDeclarationExpression(textBefore));
}
