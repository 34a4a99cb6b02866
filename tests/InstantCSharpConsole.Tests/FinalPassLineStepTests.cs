using System.Collections.Generic;
using Xunit;

/* Rules of the final pass's line steps (jagged arrays, escaped names, parameterless calls, comments, continuation marks) and of the For loop's literal and end-value helpers. */
public class FinalPassLineStepTests
{
	[Theory]
	[InlineData("int()() a = null;", "int[][] a = null;")]
	[InlineData("x = new int[]() {};", "x = new int[][] {};")]
	[InlineData("y = f()();", "y = f()();")] // a call of a call's result: no type follows
	[InlineData("s = \"int()() a\";", "s = \"int()() a\";")] // inside a string literal
	public void JaggedArrayTypeOnlyWhereATypeStands(string line, string expected)
	{
		JaggedArrayDetection.MultiToJaggedArray(ref line);
		Assert.Equal(expected, line);
	}

	[Theory]
	[InlineData("int [string] = 1;", "int @string = 1;")] // C# keyword: escaped with @
	[InlineData("x = [Error] + 1;", "x = Error + 1;")] // VB keyword only: the bare name
	[InlineData("x = a[Error];", "x = a[Error];")] // an index, not an escaped name
	[InlineData("[Obsolete] void F()", "[Obsolete] void F()")] // not a keyword: an attribute stays
	public void EscapedVBNamesBecomeCSharpNames(string line, string expected)
	{
		SimpleRegex.FixVariableNamesReservedWords(ref line);
		Assert.Equal(expected, line);
	}

	[Theory]
	[InlineData("s = x.ToString;", "s = x.ToString();")]
	[InlineData("s = x.ToString(\"N\") + y.Trim;", "s = x.ToString(\"N\") + y.Trim();")]
	[InlineData("s = x.ToStringValue;", "s = x.ToStringValue;")] // a longer name
	[InlineData("s = \"a.Trim\";", "s = \"a.Trim\";")] // inside a string literal
	[InlineData("e = l.GetEnumerator;", "e = l.GetEnumerator();")] // a function of the symbol pass's list (_g3569._g3582)
	[InlineData("l.Clear;", "l.Clear();")] // a sub of the symbol pass's list (_g3569.Copyright_LorriVik_g3581)
	[InlineData("        sb.Append(\"a b\").AppendLine;", "        sb.Append(\"a b\").AppendLine();")] // a statement that is only a member reference
	[InlineData("return sb.Length;", "return sb.Length;")] // a member read by a statement
	[InlineData("await t.Task;", "await t.Task;")]
	public void ParameterlessCallsGetParentheses(string line, string expected)
	{
		SyntaxHelper.FunctionChecks(ref line);
		Assert.Equal(expected, line);
	}

	[Fact]
	public void CommentOfAnEmptyLineMovesOntoTheNextCodeLine()
	{
		var lines = new List<string> { "", "", "  f(a,", "    b);" };
		int index = 1;
		Assert.True(SyntaxHelper.HandleMljComments("", lines, ref index, " first"));
		Assert.Equal("  f(a, // first", lines[2]);
		Assert.Equal(2, index);
		Assert.False(SyntaxHelper.HandleMljComments("x = 1;", lines, ref index, " kept"));
	}

	[Theory]
	[InlineData("//#If DEBUG Then ' debug only", "//#if DEBUG", " debug only")]
	[InlineData("//#End If", "//#endif", "")]
	[InlineData("// If x Then", "// If x Then", "")] // no directive
	public void CommentedOutDirectiveReadsAsCSharp(string line, string expected, string expectedComment)
	{
		string comment = "";
		IfDefComments.HandleLineCommentIfDef(ref line, ref comment);
		Assert.Equal(expected, line);
		Assert.Equal(expectedComment, comment);
	}

	[Theory]
	[InlineData("f(a, _", "f(a,")]
	[InlineData("s = \"a _", "s = \"a _")] // inside an unclosed literal
	public void LineContinuationMarkIsDropped(string line, string expected)
	{
		MethodContinuation.BasicChangesInMethodContinuationEx(ref line);
		Assert.Equal(expected, line);
	}

	[Theory]
	[InlineData("x = '\"\"';", "x = '\"';")]
	[InlineData("x = \"'\"\"'\";", "x = \"'\"\"'\";")] // inside a string literal
	public void DoubledQuoteInCharLiteralBecomesOne(string line, string expected)
	{
		Options.StringLiterals.StringLiteralQuotesUpdate(ref line, new List<string>(), 0, false);
		Assert.Equal(expected, line);
	}

	[Theory]
	[InlineData("x = 1;", true)]
	[InlineData("if (a)", false)] // an empty statement a header needs stays
	public void LoneSemicolonDroppedOnlyAfterAStatementEnd(string previous, bool removed)
	{
		var lines = new List<string> { previous, "", ";" };
		string line = ";";
		int index = 2;
		Options.StringLiterals.StringLiteralQuotesMLJSettingsForIgnoreAll(ref line, lines, ref index, out bool partialStatementRemoved);
		Assert.Equal(removed, partialStatementRemoved);
	}

	[Fact]
	public void RawLiteralNoteBelongsToItsPassOnly()
	{
		var first = new List<string>();
		Options.StringLiterals.DiagnosticsForMLJVerticalUpdate("s = \"\"\"\nabc\n\"\"\";", first, 0);
		Assert.NotEqual("", Options.Mlj.MLJBoilerPlate);
		string line = "x = 1;";
		Options.Mlj.UpdateMljLine(ref line, new List<string>(), 0); // a new pass
		Assert.Equal("", Options.Mlj.MLJBoilerPlate);
	}

	[Fact]
	public void UnclosedMultilineLiteralGetsItsLineBreaksBack()
	{
		string line = "s = \"PrineFenMultilineOpenTagabcPrineFenMultilineStringLiteralLineJoindef";
		Options.Mlj.UpdateMljLine(ref line, new List<string>(), 0);
		Assert.Equal("s = \"abc\r\ndef", line);
	}

	[Theory]
	[InlineData("-5", true, BasicDataType.Int, -5)]
	[InlineData("&H10", true, BasicDataType.Int, 16)]
	[InlineData("0.5", true, BasicDataType.Double, 0.5)]
	[InlineData("n", false, BasicDataType.None, 0)]
	public void NumericLiteralKindsAndValues(string text, bool numeric, BasicDataType kind, double value)
	{
		Assert.Equal(numeric, NumericLiterals.IsNumeric(text, out BasicDataType found));
		Assert.Equal(kind, found);
		Assert.Equal(value, NumericLiterals.ToNumber(text));
	}

	[Theory]
	[InlineData("n - 1", "n - 1")]
	[InlineData("a ? b : c", "(a ? b : c)")]
	[InlineData("a == b", "(a == b)")]
	public void LoopEndValueParenthesizedWhenItBindsLooserThanAComparison(string end, string expected)
	{
		Assert.Equal(expected, ExpressionUtilities.ConvertCondition(end));
	}

	[Theory]
	[InlineData("len", true, false)]
	[InlineData("CInt", false, true)]
	[InlineData("MyFunc", false, false)]
	public void VBFunctionListsIgnoreCase(string name, bool intrinsic, bool conversion)
	{
		Assert.Equal(intrinsic, BlockAnalyzer.IsIntrinsicFunction(name));
		Assert.Equal(conversion, BlockAnalyzer.IsConversionFunction(name));
	}
}
