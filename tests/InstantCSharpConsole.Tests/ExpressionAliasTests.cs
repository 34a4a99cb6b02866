using SharpenedCommon;
using Xunit;

public class ExpressionAliasTests
{
	[Theory]
	[InlineData("For i = 1 To 2|For j = 1 To 2|Next|x = 1|Next", 4)]
	[InlineData("For i = 1 To 2|For j = 1 To 2|Next j, i|Next", 2)]
	[InlineData("If a Then|If b Then c = 1|End If|End If", 2)]
	[InlineData("Sub Run()|Dim f = Sub()|x = 1|End Sub|End Sub", 4)]
	[InlineData("Do While a|Do|Loop Until b|Loop ' Loop", 3)]
	[InlineData("Sub Run(x As Object)|End Interface|Sub Other()|End Sub", -1)]
	[InlineData("MustOverride Sub Run()|Sub Other()|End Sub", -1)]
	public void BlockEndSkipsNestedBlocksOfItsKind(string text, int expected)
	{
		Assert.Equal(expected, BlockAnalyzer.FindBlockEnd(text.Split('|'), 0));
	}

	[Theory]
	[InlineData("(x.Count) + 1", 1, 8, true)]
	[InlineData("(a) + (b)", 1, 8, false)]
	[InlineData("(\")\")", 1, 4, true)]
	public void SegmentEnclosedOnlyByOneMatchingPair(string line, int start, int end, bool expected)
	{
		Assert.Equal(expected, OperandFinder.IsEnclosedInParentheses(line, start, end));
	}

	[Theory]
	[InlineData("f(a, \")\")", true)]
	[InlineData("f(a", false)]
	[InlineData("a) + (b", false)]
	[InlineData("a +", false)]
	[InlineData("", false)]
	public void LegalExpressionIsWholeAndClosed(string expression, bool expected)
	{
		Assert.Equal(expected, expression.IsLegalExpression());
	}

	[Theory]
	[InlineData("a, b", true)]
	[InlineData("f(a, b)", false)]
	[InlineData("\"a, b\" & c", false)]
	public void CommaCountsOnlyOutsideBracketsAndStrings(string text, bool expected)
	{
		Assert.Equal(expected, General.Contains_Comma_Outside_Blocks(text));
	}
}
