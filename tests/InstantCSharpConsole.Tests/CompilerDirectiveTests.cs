using Xunit;

/* Rules of the #-line converter (VBConversion_ControlStructures.Replace_Compiler_Constants) the pre-pass runs on VB directive lines. */
public class CompilerDirectiveTests
{
	[Theory]
	[InlineData("#If DEBUG Then", "#if DEBUG")]
	[InlineData("#ElseIf TRACE = False Then", "#elif ! TRACE")]
	[InlineData("#If _MyType = \"WindowsForms\" Then", "#if WindowsForms")]
	[InlineData("#If _MyType <> \"Console\" Then", "#if !Console")]
	[InlineData("#Const LOGGING = True", "#define LOGGING")]
	[InlineData("#Const LOGGING = \"FALSE\"", "#undef LOGGING")]
	[InlineData("#Disable Warning BC42024, \"BC40000\"", "#pragma warning disable 42024, 40000")]
	[InlineData("#Region \"Helpers\"", "#region Helpers")]
	[InlineData("#End If", "#endif")]
	public void DirectiveBecomesCSharp(string line, string expected)
	{
		VBConversion_ControlStructures.Replace_Compiler_Constants(ref line);
		Assert.Equal(expected, line);
	}

	// a directive line that carries a string literal joined from several lines loses the pre-pass markers; the joints become line breaks
	[Fact]
	public void JoinedLiteralMarkersAreRemoved()
	{
		string line = "#Region \"PrineFenMultilineOpenTagA" + "PrineFenMultilineStringLiteralLineJoin" + "BPrineFenMultilineCloseTag\"";
		VBConversion_ControlStructures.Replace_Compiler_Constants(ref line);
		Assert.Equal("#region A\r\nB", line);
	}
}
