using Xunit;

/* Rules of the final pass's own helpers: raw-literal quote runs, VB case mended for framework members, String -> string, duplicate usings, comments over several lines. */
public class FinalPassHelperTests
{
	[Fact]
	public void ConsecutiveMarkCountsTheLongestRunNotAllQuotes()
	{
		Assert.Equal(3, ConsecutiveMark.Maximum("a \"\" b \"\"\" c \" d"));
	}

	[Theory]
	[InlineData("#define DEBUG", 8, "DEBUG")]
	[InlineData("#define", 8, "")] // past the end: empty, no exception
	public void SafeSubstringIsEmptyPastTheEnd(string text, int start, string expected)
	{
		Assert.Equal(expected, ExpressionText.SafeSubstring(text, start));
	}

	[Fact]
	public void StringChecksLowersOnlyUnqualifiedStringOutsideLiterals()
	{
		string line = "x = String.Format(\"String.Empty\", System.String.Empty, MyString.Value, String.Empty);";
		BasicChanges.StringChecks(ref line);
		Assert.Equal("x = string.Format(\"String.Empty\", System.String.Empty, MyString.Value, string.Empty);", line);
	}

	[Theory]
	[InlineData("c = ColorTranslator.FromHTML(\"ColorTranslator.FromHTML\");", "c = ColorTranslator.FromHtml(\"ColorTranslator.FromHTML\");")]
	[InlineData("s = System.Drawing.colortranslator.TOHTML(c);", "s = System.Drawing.ColorTranslator.ToHtml(c);")]
	public void HtmlColorConversionsGetTheirDeclaredCase(string line, string expected)
	{
		AddressHtmlColor.HandleHtmlColor(ref line);
		Assert.Equal(expected, line);
	}

	[Fact]
	public void ConsoleMembersGetTheirDeclaredCaseOnlyOnSystemConsole()
	{
		string line = "Console.writeLine(\"Console.readkey\"); Console.ReadKEY(); MyConsole.readkey(); Console.Foo();";
		ConvertConsoleInAST.ConvertDynamicConsoleCalls(ref line);
		Assert.Equal("Console.WriteLine(\"Console.readkey\"); Console.ReadKey(); MyConsole.readkey(); Console.Foo();", line);
	}

	[Fact]
	public void DuplicateUsingsAreDroppedOnlyInTheFileHead()
	{
		string text = "#define DEBUG\r\n//Formerly VB project-level imports:\r\nusing System;\r\nusing System.IO;\r\n\r\nusing System;\r\nnamespace N\r\n{\r\n\tusing System;\r\n}\r\n";
		UsingStatements.RemoveDuplicateUsingStatements(ref text);
		Assert.Equal("#define DEBUG\r\n//Formerly VB project-level imports:\r\nusing System;\r\nusing System.IO;\r\n\r\nnamespace N\r\n{\r\n\tusing System;\r\n}\r\n", text);
	}

	[Fact]
	public void CommentOverSeveralLinesIsCommentedOnEachLine()
	{
		string comment = "\t//s = \"\"\"\r\nfirst\r\n//second\r\n\"\"\";";
		Assert.Equal("\t//s = \"\"\"\r\n\t//first\r\n//second\r\n\t//\"\"\";", Options.StringLiterals.UpdateOptionLineComment(comment));
	}
}
