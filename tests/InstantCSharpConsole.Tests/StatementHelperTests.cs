using System.Collections.Generic;
using System.Text;
using Xunit;

public class StatementHelperTests
{
	[Theory] // the argument list after a member name: a type argument list in between is skipped and returned
	[InlineData("x = Foo<int>(a)", "Foo", 12, "<int>")]
	[InlineData("x = Foo(Of List(Of Integer)) (a)", "Foo", 29, "(Of List(Of Integer))")]
	[InlineData("x = Foo(\")\")", "Foo", 7, "")]
	[InlineData("x = Foo < Max(a)", "Foo", -1, "")]
	[InlineData("x = Foo(a", "Foo", -1, "")]
	public void ArgumentListOpensAfterTypeArguments(string code, string name, int expected, string typeArguments)
	{
		Assert.Equal(expected, OperandScanner.Copyright_LorriVik_g2526(code, code.IndexOf(name), name, out string found));
		Assert.Equal(typeArguments, found);
	}

	[Fact]
	public void DeclarationGoesToTheOutputBeforeAStatement()
	{
		string line = "\tFoo(ref tempVar)";
		StringBuilder output = new StringBuilder("\tint x = 1;");
		bool closeBracket = false;
		StatementHelper.InsertBefore(ref line, BlockKind.NoBlock, output, "int tempVar = x;", new List<string>(), 0, ref closeBracket, out bool addedBlock, "");
		Assert.Equal("\tint x = 1;\r\n\tint tempVar = x;", output.ToString());
		Assert.Equal("\tFoo(ref tempVar)", line);
		Assert.False(addedBlock);
	}

	[Fact]
	public void ElseIfBecomesElseBlockClosedAfterItsEndIf()
	{
		List<string> lines = new List<string> { "If a Then", "ElseIf Foo(x) Then", "If b Then", "End If", "End If", "y = 1" };
		string line = "else if (Foo(ref tempVar))";
		StringBuilder output = new StringBuilder("\tz();");
		bool closeBracket = true;
		StatementHelper.InsertBefore(ref line, BlockKind.ElseIfBlock, output, "int tempVar = x;", lines, 1, ref closeBracket, out bool addedBlock, "");
		Assert.Equal("\tz();\r\n}\r\nelse\r\n{\r\n\tint tempVar = x;", output.ToString());
		Assert.Equal("\tif (Foo(ref tempVar))", line);
		Assert.False(closeBracket);
		Assert.True(addedBlock);
		Assert.Equal(new[] { "If a Then", "ElseIf Foo(x) Then", "If b Then", "End If", "End If", "}", "y = 1" }, lines);
	}

	[Theory] // the assignment back goes on the next line, one level deeper after a block header
	[InlineData(0, "\tx = tempVar")]
	[InlineData(1, "\t\tx = tempVar")]
	public void AssignmentBackFollowsTheStatement(int kind, string expected)
	{
		List<string> lines = new List<string> { "\tIf Foo(x) Then", "\tEnd If" };
		string line = "\tif (Foo(ref tempVar))";
		bool added = false;
		StatementHelper.InsertAfter(ref line, (BlockKind)kind, lines, 0, "x = tempVar", ref added, true);
		Assert.Equal(expected, lines[1]);
		Assert.True(added);
	}
}
