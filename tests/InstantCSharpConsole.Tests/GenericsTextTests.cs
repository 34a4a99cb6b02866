using SharpenedCommon;
using Xunit;

/* Rules of the text extensions CreateTestApps (_g595) uses to turn "(Of T)" into "<T>": brackets inside string literals are skipped, the member chain after a closed type argument list is one operand, constraint keywords are replaced as whole words, the first only;
   an array type among the type arguments takes C#'s brackets. */
public class GenericsTextTests
{
	[Theory]
	[InlineData("New List(Of String())", "New List<string[]>")]
	[InlineData("Dictionary(Of String, List(Of Integer)(,))", "Dictionary<string, List<int>[,]>")]
	public void ArrayTypeArgumentTakesBrackets(string code, string expected)
	{
		StatementConversion.ConvertOperators(ref code);
		Assert.Equal(expected, code);
	}

	[Fact]
	public void EnclosedTextSkipsBracketsInsideLiterals()
	{
		string code = "F(Of T)(\")\", x)";
		Assert.Equal(14, code.GetEnclosedText(7));
		Assert.Equal("Of T", code.GetTextBetween(1, code.GetEnclosedText(1)));
	}

	[Fact]
	public void ChainAfterTypeArgumentsIsTheOperandAfterTheDot()
	{
		Assert.Equal("Create(1).Name", "List(Of T).Create(1).Name + 2".GetExpressionExt(10, OperatorPrecedence.UnaryOps));
	}

	[Theory]
	[InlineData("INew, New, New", "INew, new(), New")]
	[InlineData("\"New\", New", "\"New\", new()")]
	public void ConstraintKeywordIsReplacedAsWholeWordOutsideLiteralsFirstOnly(string constraint, string expected)
	{
		Assert.Equal(expected, constraint.ReplaceWord("New", "new()", false, true));
	}
}
