using Xunit;

/* Rules of a Function's return value: its name assigned before the end is a temporary the function returns,
   and a Select Case turned into if/else closes its branches, so a Function whose end is reachable gets a closing return. */
[Collection("Console")]
public class FunctionReturnValueTests
{
	private const string Select = "        Select Case w\r\n            Case \"a\"\r\n                ";
	private const string CaseElse = "\r\n            Case Else\r\n                ";

	[Fact]
	public void AssignedFunctionNameBecomesTheReturnedTemporary()
	{
		string cs = Convert("Function F(w As String) As String\r\n" + Select + "F = \"early\"" + CaseElse + "F = \"late\"\r\n        End Select\r\n    End Function");
		Assert.Contains("string tempF = null;", cs);
		Assert.Contains("tempF = \"early\";", cs);
		Assert.Contains("return tempF;", cs);
		Assert.DoesNotContain("return null;", cs);
	}

	[Fact]
	public void FunctionEndReachedAfterSelectGetsAReturn()
	{
		string cs = Convert("Function F(w As String) As Integer\r\n" + Select + "Return 1\r\n        End Select\r\n    End Function");
		Assert.Contains("return 0;", cs);
	}

	// the default of a Char is written as the main pass writes char literals ("\0"c), so no later step reads its backslash as VB's integer division
	[Fact]
	public void CharDefaultIsTheNullChar()
	{
		string cs = Convert("Function F() As Char\r\n        Dim ch As Char\r\n    End Function");
		Assert.Contains("char ch = '\\0';", cs);
		Assert.Contains("return '\\0';", cs);
	}

	private static string Convert(string function)
	{
		CsFormattedCode code = new CsFormattedCode("Module M\r\n    " + function + "\r\nEnd Module\r\n", false, "t.vb");
		code.Convert();
		return code.ConvertedCode;
	}
}
