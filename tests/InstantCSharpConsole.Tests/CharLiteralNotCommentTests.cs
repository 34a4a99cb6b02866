using Xunit;

/* The final pass splits the "//" comment off converted C# lines: a ' there opens a char literal, not a VB comment, and "//" inside a literal is no comment. */
[Collection("Console")]
public class CharLiteralNotCommentTests
{
	[Theory]
	[InlineData("string t = s.Trim(' '); // x", "string t = s.Trim(' ');", " x")]
	[InlineData("char q = '\\''; // x", "char q = '\\'';", " x")]
	[InlineData("f(\"a\\\"//b\"); // x", "f(\"a\\\"//b\");", " x")]
	[InlineData("f(@\"c:\\\"\"//\"); // x", "f(@\"c:\\\"\"//\");", " x")]
	public void CommentSplitSkipsCSharpLiterals(string line, string code, string comment)
	{
		Comments.DivideLineByPipes(ref line, out string found);
		Assert.Equal(code, line);
		Assert.Equal(comment, found);
	}

	[Fact]
	public void TrimBecomesTrimOfSpaces()
	{
		string vb = "Module M\r\n    Sub Main()\r\n        Dim s As String = \" a \"\r\n        Dim t As String = Trim(s) ' done\r\n    End Sub\r\nEnd Module\r\n";
		var code = new CsFormattedCode(vb, false, "t.vb");
		code.Convert();
		Assert.Contains("string t = s.Trim(' '); // done", code.ConvertedCode);
	}
}
