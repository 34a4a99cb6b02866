using Xunit;

/* A VB runtime function with optional parameters (Mid 2-3, InStr 2-4) is converted when called with only its required arguments. */
[Collection("Console")]
public class OptionalArgumentVBFunctionTests
{
	[Theory]
	[InlineData("Dim t As String = Mid(s, 2)", "= s.Substring(1);")]
	[InlineData("Dim i As Integer = InStr(s, \"lo\")", "= s.IndexOf(\"lo\") + 1;")]
	public void CalledWithRequiredArgumentsOnly(string vbLine, string expected)
	{
		string vb = "Module M\r\n    Sub Main()\r\n        Dim s As String = \"hello\"\r\n        " + vbLine + "\r\n    End Sub\r\nEnd Module\r\n";
		var code = new CsFormattedCode(vb, false, "t.vb");
		code.Convert();
		Assert.Contains(expected, code.ConvertedCode);
	}
}

/* A VB runtime function whose name in lower case is a C# keyword (Interaction.Switch) is found in its own case only: the "switch" written for Select Case stays. */
[Collection("Console")]
public class VBFunctionNamedAsCSharpKeywordTests
{
	[Fact]
	public void SelectCaseSwitchIsNotQualifiedAsInteractionSwitch()
	{
		string vb = "Module M\r\n    Sub Main()\r\n        Dim day As Integer = 2\r\n        Select Case day\r\n            Case 1\r\n                Console.WriteLine(1)\r\n        End Select\r\n    End Sub\r\nEnd Module\r\n";
		var code = new CsFormattedCode(vb, false, "t.vb");
		code.Convert();
		Assert.Contains("        switch (day)", code.ConvertedCode);
	}
}
