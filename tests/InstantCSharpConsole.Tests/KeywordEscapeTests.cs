using Xunit;

/* Keyword escapes: the pre-pass escapes a member name after '.' only when the whole name is a keyword. */
[Collection("Console")]
public class KeywordEscapeWholeWordTests
{
	private static string Convert(string body)
	{
		// custom replacements other tests left in the options are switched off
		string path = System.IO.Path.GetTempFileName();
		for (int n = 1; OptionsStore.GetString("custom_replacement_" + n, null) != null; n++)
		{
			System.IO.File.AppendAllText(path, "custom_replacement_" + n + "_options = disabled\n");
		}
		OptionsStore.Load(path);
		System.IO.File.Delete(path);
		CsFormattedCode code = new CsFormattedCode("Module M\r\n    Sub Main()\r\n" + body + "\r\n    End Sub\r\nEnd Module\r\n", false, "t.vb");
		code.Convert();
		return code.ConvertedCode;
	}

	[Theory]
	[InlineData("        Dim sb As New System.Text.StringBuilder()", "System.Text.StringBuilder sb = new System.Text.StringBuilder();")] // ".String" starts ".StringBuilder"
	[InlineData("        Dim s As String = sb.ToString()", "sb.ToString()")]       // ".To" starts ".ToString"
	[InlineData("        Dim n As String = ex.GetType().Name", "ex.GetType().Name")] // ".Get" starts ".GetType"
	public void KeywordPrefixOfAMemberNameIsNotEscaped(string vb, string expected)
	{
		string cs = Convert(vb);
		Assert.Contains(expected, cs);
		Assert.DoesNotContain(".@", cs);
	}

	// the escaped member keeps its name: the later keyword conversions (True -> true) leave a word after ".@" alone as after "."
	[Fact]
	public void EscapedMemberNameIsNoKeywordToConvert()
	{
		Assert.Contains("TriState t = TriState.@True;", Convert("        Dim t As TriState = TriState.True"));
	}

	[Fact]
	public void WholeMemberNameThatIsAKeywordIsStillFound()
	{
		Assert.Equal(1, _g3115._g3164("x.Class + y.Classes", ".class", 0, false));
		Assert.Equal(-1, _g3115._g3164("x.Classes", ".class", 0, false));
	}

	// the If operator is searched on after a local named If (within 60 s: the search once stayed on the local for ever)
	[Fact]
	public void IfOperatorAfterALocalNamedIfIsConverted()
	{
		var conversion = System.Threading.Tasks.Task.Run(() => Convert("        Dim b As Boolean = False\r\n        Dim [If] As Integer = 5\r\n        Console.WriteLine([If] + If(b, 1, 2))"));
		Assert.True(conversion.Wait(System.TimeSpan.FromSeconds(60)));
		Assert.Contains("Console.WriteLine(@If + (b ? 1 : 2));", conversion.Result);
	}
}
