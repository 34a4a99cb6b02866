using System.IO;
using Xunit;

/* Rules of a Function's return value: its name assigned before the end is a temporary the function returns,
   and a Select Case turned into if/else closes its branches, so a Function whose end is reachable gets a closing return;
   an Iterator Function's end is its last value, so it gets none. */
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

	// an If whose first branch falls through and whose Else returns leaves the end reachable
	[Fact]
	public void FunctionEndReachedAfterIfElseGetsAReturn()
	{
		string cs = Convert("Function F(w As String) As Integer\r\n        If w = \"a\" Then\r\n            w = \"b\"\r\n        Else\r\n            Return 1\r\n        End If\r\n    End Function");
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

	// a user Structure or Enum or library value type (generic too) starts as a new instance, as Nothing returned as one is; a class stays null
	[Theory]
	[InlineData("Pt", "Pt", "new Pt()")]
	[InlineData("Hue", "Hue", "new Hue()")]
	[InlineData("TimeSpan", "TimeSpan", "new TimeSpan()")]
	[InlineData("KeyValuePair(Of String, Integer)", "KeyValuePair<string, int>", "new KeyValuePair<string, int>()")]
	[InlineData("List(Of Integer)", "List<int>", "null")]
	public void ValueTypeDefaultIsANewInstance(string vbType, string csType, string value)
	{
		string cs = Convert("Function F() As " + vbType + "\r\n        Dim v As " + vbType + "\r\n        Return Nothing\r\n    End Function", "Structure Pt\r\n    Public X As Integer\r\nEnd Structure\r\nEnum Hue\r\n    Red\r\nEnd Enum\r\n");
		Assert.Contains(csType + " v = " + value + ";", cs);
		Assert.Contains("return " + value + ";", cs);
	}

	// through the file route: a return value inserted after the yields would not build (CS1622)
	[Fact]
	public void IteratorFunctionEndGetsNoReturn()
	{
		string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		Directory.CreateDirectory(folder);
		string source = Path.Combine(folder, "i.vb");
		File.WriteAllText(source, "Module M\n    Iterator Function Evens(max As Integer) As IEnumerable(Of Integer)\n        For i = 0 To max Step 2\n            Yield i\n        Next\n    End Function\nEnd Module\n");

		ConsoleOutput.Of(() => ConsoleConverter.Run(new[] { source, Path.Combine(folder, "i.cs") }, false));

		string cs = File.ReadAllText(Path.Combine(folder, "i.cs"));
		Assert.Contains("yield return i;", cs);
		Assert.DoesNotContain("return null;", cs);
		Assert.DoesNotContain("Inserted the following 'return'", cs);
	}

	private static string Convert(string function, string types = "")
	{
		CsFormattedCode code = new CsFormattedCode(types + "Module M\r\n    " + function + "\r\nEnd Module\r\n", false, "t.vb");
		code.Convert();
		return code.ConvertedCode;
	}
}
