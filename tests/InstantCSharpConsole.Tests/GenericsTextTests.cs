using SharpenedCommon;
using Xunit;

/* Rules of the text extensions CreateTestApps (_g595) uses to turn "(Of T)" into "<T>": brackets inside string literals are skipped, the member chain after a closed type argument list is one operand, constraint keywords are replaced as whole words, the first only. */
public class GenericsTextTests
{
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
