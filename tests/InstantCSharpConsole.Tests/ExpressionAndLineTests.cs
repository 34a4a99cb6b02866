using System.Collections.Generic;
using Xunit;

public class ExpressionAndLineTests
{
	[Theory] // precedence: 0 UnaryOps, 1 MultiplicativeOrHigher, 2 VBIntegerDivisionOrHigher, 9 None
	[InlineData("x = a * b \\ c", 10, 1, "a * b")]
	[InlineData("x = a + b \\ c", 10, 1, "b")]
	[InlineData("x = f(\"a + b\", y) \\ 2", 17, 0, "f(\"a + b\", y)")]
	[InlineData("x = a + b \\ c", 10, 9, "a + b")]
	public void OperandLeftOfOperator(string line, int index, int precedence, string expected)
	{
		Assert.Equal(expected, OperandScanner._g2549(line, index, (OperatorPrecedence)precedence));
	}

	[Theory] // precedence: 0 UnaryOps, 1 MultiplicativeOrHigher, 2 VBIntegerDivisionOrHigher, 9 None
	[InlineData("x = a ^ -b(1, \")\") + c", 6, 0, "-b(1, \")\")")]
	[InlineData("y = a Mod b * c + d", 9, 2, "b * c")]
	[InlineData("For Each x As List(Of Integer) In items", 12, 9, "List(Of Integer)")]
	public void OperandRightOfOperator(string line, int index, int precedence, string expected)
	{
		Assert.Equal(expected, OperandScanner._g2550(line, index, (OperatorPrecedence)precedence));
	}

	[Theory] // precedence: 0 UnaryOps, 1 MultiplicativeOrHigher, 2 VBIntegerDivisionOrHigher, 9 None
	[InlineData("a + b", true)]
	[InlineData("f(a + b).c", false)]
	[InlineData("(a + b)", false)]
	public void NeedsParentheses(string expression, bool expected)
	{
		Assert.Equal(expected, OperandScanner.Copyright_LorriVik_g2561(expression));
	}

	[Theory] // precedence: 0 UnaryOps, 1 MultiplicativeOrHigher, 2 VBIntegerDivisionOrHigher, 9 None
	[InlineData("x = \"it's\" ' note", "x = \"it's\"", " note")]
	[InlineData("s = \"http://a\" // c", "s = \"http://a\"", " c")]
	public void TrailingCommentIsSplitOutsideStrings(string line, string code, string comment)
	{
		CommentMarkers._g308(ref line, out string found);
		Assert.Equal(code, line);
		Assert.Equal(comment, found);
	}

	[Fact]
	public void BlockEndSkipsNestedBlocks()
	{
		var lines = new List<string> { "Public Class A", "  Class B", "  End Class", "End Class", "End Class" };
		Assert.Equal(3, Copyright_LorriVik_g3671.Copyright_LorriVik_g3681(lines, 0));
		var withLines = new List<string> { "With a", "With b", "End With", "x = 1", "End With" };
		Assert.True(Copyright_LorriVik_g3671._g3697(withLines, "End With", Scope.Local, 0, true, false, out int end, ""));
		Assert.Equal(4, end);
	}

	[Fact]
	public void StatementSearchStopsAtMethodEndAndSkipsExceptions()
	{
		var lines = new List<string> { "Sub A()", "Catch ex As Exception", "End Sub", "Catch ex" };
		Assert.False(Copyright_LorriVik_g3671._g3697(lines, "Catch ex", Scope.Local, 1, false, true, out _, "Catch ex As"));
		Assert.True(Copyright_LorriVik_g3671._g3697(lines, "Catch ex", Scope.Global, 1, false, true, out int found, "Catch ex As"));
		Assert.Equal(3, found);
	}

	[Fact]
	public void MultiLineLambdaEndIsNotMethodEnd()
	{
		Stack<string> lambdas = null;
		Copyright_LorriVik_g3671._g3707("AddHandler b.Click, Sub(s, e)", ref lambdas, out bool changed);
		Assert.True(changed);
		Assert.False(Copyright_LorriVik_g3671._g3695("End Sub", lambdas != null));
		Copyright_LorriVik_g3671._g3707("End Sub", ref lambdas, out _);
		Assert.True(Copyright_LorriVik_g3671._g3695("End Sub", lambdas != null));
	}

	[Theory] // the pre-pass joins a line that ends in a keyword to the next, not one that ends in a name ending like a keyword
	[InlineData("Dim state = loggedIn", false)]
	[InlineData("If a And", true)]
	public void LineEndingInKeywordContinues(string line, bool joined)
	{
		string code = CleanupPass.Cleanup("Module M\r\nSub T()\r\n" + line + "\r\nb = 1\r\nEnd Sub\r\nEnd Module\r\n", out _, false, "t.vb");
		Assert.Equal(joined, !code.Contains(line + "\r\n"));
	}
}
