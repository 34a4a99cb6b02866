using System.Collections.Generic;
using Xunit;

/* Rules of InterpolatedStrings (_g705): $"..." becomes a marked String.Format call before conversion and is restored after it; placeholder numbers pick the arguments. */
[Collection("Console")]
public class InterpolatedStringTests
{
	private const string Marker = InterpolatedStrings.InterpolationMarker;

	[Theory]
	[InlineData("x = $\"a {b} c {d:N2}\"", "x = String.Format(\"a {0} c {1:N2}\", b, d, " + Marker + ")")]
	[InlineData("x = $\"{{a}} {b,5}\"", "x = String.Format(\"{{a}} {0,5}\", b, " + Marker + ")")]
	[InlineData("x = $\"{n,-4:D2}\"", "x = String.Format(\"{0,-4:D2}\", n, " + Marker + ")")]
	public void InterpolationBecomesMarkedFormatCall(string line, string expected)
	{
		InterpolatedStrings.ConvertToStringFormat(ref line, new List<string> { line }, 0);
		Assert.Equal(expected, line);
	}

	[Theory]
	[InlineData("x = string.Format(\"a {1} c {0:N2}\", b, d, " + Marker + ");", "x = $\"a {d} c {b:N2}\";")]
	[InlineData("x = string.Format(\"{0,-4:D2}\", n, " + Marker + ");", "x = $\"{n,-4:D2}\";")]
	[InlineData("x = string.Format(\"a {0}\", b);", "x = string.Format(\"a {0}\", b);")]
	[InlineData("x = string.Format(\"{k} {0}\", b, " + Marker + ");", "x = $\"{k} {0}\";")]
	public void MarkedFormatCallIsRestoredByPlaceholderNumber(string text, string expected)
	{
		InterpolatedStrings.RestoreInterpolatedStrings(ref text);
		Assert.Equal(expected, text);
	}

	// the final pass makes the Char literals of the arguments C# chars before it restores them between the braces
	[Theory]
	[InlineData("r = $\"n={s.Count(Function(c) c = \" \"c)}\"", "r = $\"n={s.Count((c) => c == ' ')}\";")]
	[InlineData("r = $\"{If(s(0) = \"a\"c, \"y\", \"n\")}{\"-\"c}\"", "r = $\"{((s[0] == 'a') ? \"y\" : \"n\")}{'-'}\";")]
	[InlineData("r = $\"{s.IndexOf(\"\"\"\"c)}\"", "r = $\"{s.IndexOf('\\\"')}\";")]
	public void CharLiteralsBetweenTheBracesBecomeCSharpChars(string statement, string expected)
	{
		CsFormattedCode code = new CsFormattedCode("Module M\r\n    Sub T(s As String, r As String)\r\n        " + statement + "\r\n    End Sub\r\nEnd Module\r\n", false, "t.vb");
		code.Convert();
		Assert.Contains(expected, code.ConvertedCode);
	}

	// a bracket after the string on its line is no hole's close: the string ends there and the next line still converts
	[Theory]
	[InlineData("r = $\"Rate {s}\".Trim()", "r = $\"Rate {s}\".Trim();")]
	[InlineData("r = String.Concat($\"<{s}>\", s.ToLower())", "r = string.Concat($\"<{s}>\", s.ToLower());")]
	[InlineData("r = $\"[{If(s = \"\", \"yes\", \"no\")}]\".ToUpper()", "r = $\"[{(string.IsNullOrEmpty(s) ? \"yes\" : \"no\")}]\".ToUpper();")]
	public void HoleBeforeABracketClosesAtItsBrace(string statement, string expected)
	{
		CsFormattedCode code = new CsFormattedCode("Module M\r\n    Sub T(s As String, r As String)\r\n        " + statement + "\r\n        r = 7 Mod 2 & \"\"\r\n    End Sub\r\nEnd Module\r\n", false, "t.vb");
		code.Convert();
		Assert.Contains(expected, code.ConvertedCode);
		Assert.Contains("r = 7 % 2 + \"\";", code.ConvertedCode);
	}

	// a "" between a hole's braces is the hole's empty string (on one line and in a string over several lines); the text's doubled quotes become \"
	[Theory]
	[InlineData("r = $\"{\"\",-6}<{s}\"", "r = $\"{\"\",-6}<{s}\";")]
	[InlineData("r = $\"Say \"\"{s}\"\" {If(s.Length > 1, \"\", s)}\"", "r = $\"Say \\\"{s}\\\" {((s.Length > 1) ? \"\" : s)}\";")]
	[InlineData("r = $\"{s.Replace(\"a\", \"b\")}{\"\"}\"", "r = $\"{s.Replace(\"a\", \"b\")}{\"\"}\";")]
	[InlineData("r = $\"[{\"\",2}]\r\n{s}\"", "[{\"\",2}]")]
	public void EmptyStringInAHoleStaysEmpty(string statement, string expected)
	{
		CsFormattedCode code = new CsFormattedCode("Module M\r\n    Sub T(s As String, r As String)\r\n        " + statement + "\r\n    End Sub\r\nEnd Module\r\n", false, "t.vb");
		code.Convert();
		Assert.Contains(expected, code.ConvertedCode);
	}
}
