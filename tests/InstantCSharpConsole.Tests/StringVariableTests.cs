using Xunit;

/* A reference to a String variable, field or parameter takes the C# form of what VB does with a string there
   (StatementConversion.ConvertStringUsage): its characters are strings when concatenated, string arithmetic converts the
   string to a number, string ordering compares ordinally, and Replace takes two strings. */
[Collection("Console")]
public class StringVariableTests
{
	[Theory]
	[InlineData("Console.WriteLine(s(0) & s(1))", "Console.WriteLine(s[0].ToString() + s[1].ToString());")]
	[InlineData("r = s.Replace(\"a\", \"x\"c)", "r = s.Replace(\"a\", \"x\");")]
	[InlineData("n = s \\ 5", "n = Convert.ToInt32(s) / 5;")]
	[InlineData("If s < \"m\" Then r = s", "if (string.CompareOrdinal(s, \"m\") < 0)")]
	[InlineData("If s(0) = s(1) Then n = 1", "if (s[0] == s[1])")]
	[InlineData("If s(0) <> r(1) Then n = 1", "if (s[0] != r[1])")]
	[InlineData("If s(0) = r Then n = 1", "if (s[0].ToString() == r)")]
	public void StringReferenceTakesItsCSharpForm(string statement, string expected)
	{
		CsFormattedCode code = new CsFormattedCode("Module M\r\n    Sub T(s As String, r As String, n As Integer)\r\n        " + statement + "\r\n    End Sub\r\nEnd Module\r\n", false, "t.vb");
		code.Convert();
		Assert.Contains(expected, code.ConvertedCode);
	}

	// a String indexed (a parameter, a property, a call's result) is one of its Chars: returned from a Char function it is not converted again
	[Theory]
	[InlineData("Function F(s As String) As Char\r\n        Return s(0)", "return s[0];")]
	[InlineData("Property Name As String\r\n    Function F() As Char\r\n        Return Name(0)", "return Name[0];")]
	[InlineData("Function G() As String\r\n        Return \"xy\"\r\n    End Function\r\n    Function F() As Char\r\n        Return G()(0)", "return G()[0];")]
	public void IndexedStringIsAChar(string members, string expected)
	{
		CsFormattedCode code = new CsFormattedCode("Class C\r\n    " + members + "\r\n    End Function\r\nEnd Class\r\n", false, "t.vb");
		code.Convert();
		Assert.Contains(expected, code.ConvertedCode);
	}

	// Option Compare Text: comparing two strings ignores case, a test for Nothing stays a reference test
	[Fact]
	public void OptionCompareTextComparesStringsIgnoringCase()
	{
		CsFormattedCode code = new CsFormattedCode("Option Compare Text\r\nModule M\r\n    Sub T(s As String, r As String)\r\n        If s <> r Then r = s\r\n        If s Is Nothing Then r = s\r\n    End Sub\r\nEnd Module\r\n", false, "t.vb");
		try
		{
			code.Convert();
		}
		finally
		{
			GlobalData.Instance.ResetOptions();
		}
		Assert.Contains("if (! string.Equals(s, r, StringComparison.OrdinalIgnoreCase))", code.ConvertedCode);
		Assert.Contains("if (s == null)", code.ConvertedCode);
	}
}
