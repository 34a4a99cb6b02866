using Xunit;

/* InStr/InStrRev become 'IndexOf(...) + 1': after '+' (concatenation, '&' is already '+') or '-' the sum is parenthesised; a comparison needs none. */
[Collection("Console")]
public class InStrInOperatorContextTests
{
	[Theory]
	[InlineData("s = \"at \" & InStr(\"ab\", \"b\")", "s = \"at \" + (\"ab\".IndexOf(\"b\") + 1);")]
	[InlineData("s = \"at \" & InStrRev(\"ab\", \"b\")", "s = \"at \" + (\"ab\".LastIndexOf(\"b\") + 1);")]
	[InlineData("n = 10 - InStr(\"ab\", \"b\")", "n = 10 - (\"ab\".IndexOf(\"b\") + 1);")]
	[InlineData("If InStr(\"ab\", \"b\") > 0 Then n = 1", "if (\"ab\".IndexOf(\"b\") + 1 > 0)")]
	public void PlusOneIsParenthesisedAfterAnOperator(string statement, string expected)
	{
		CsFormattedCode code = new CsFormattedCode("Module M\r\n    Sub T()\r\n        Dim s As String\r\n        Dim n As Integer\r\n        " + statement + "\r\n    End Sub\r\nEnd Module\r\n", false, "t.vb");
		code.Convert();
		Assert.Contains(expected, code.ConvertedCode);
	}
}
