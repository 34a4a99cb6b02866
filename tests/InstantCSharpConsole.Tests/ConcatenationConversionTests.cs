using Xunit;

/* VB '+' and '+=' become concatenation (operands turned into strings) only when an operand is a Char: numeric operands keep the addition. */
[Collection("Console")]
public class PlusConcatenatesOnlyCharOperandsTests
{
	[Theory]
	[InlineData("n += 1", "n += 1;")]
	[InlineData("n = 1 + 2", "n = 1 + 2;")]
	[InlineData("s = \"x\"c + \"y\"c", "s = \"x\" + \"y\";")]
	public void PlusBecomesConcatenationOnlyForChars(string statement, string expected)
	{
		CsFormattedCode code = new CsFormattedCode("Module M\r\n    Sub T()\r\n        " + statement + "\r\n    End Sub\r\nEnd Module\r\n", false, "t.vb");
		code.Convert();
		Assert.Contains(expected, code.ConvertedCode);
	}
}

/* VB '&' always joins text: a number or Boolean joined to another is turned into a string (a VB runtime function's Integer or Char result too, of the overload for its arguments' own types, and a static library method's), and an arithmetic operand keeps its grouping ('&' binds looser than '+', '-' and '\'), whether or not the line has a '+'. */
[Collection("Console")]
public class AmpersandJoinsTextTests
{
	[Theory]
	[InlineData("Console.WriteLine(s & u & bo & l)", "Console.WriteLine(s.ToString() + u.ToString() + bo + l);")]
	[InlineData("Console.WriteLine(\"x\" & s + l)", "Console.WriteLine(\"x\" + (s + l));")]
	[InlineData("Console.WriteLine(\"x\" & l - s)", "Console.WriteLine(\"x\" + (l - s));")]
	[InlineData("Console.WriteLine(\"x\" & d \\ 2 & \"y\")", "Console.WriteLine(\"x\" + (Convert.ToInt32(d) / 2) + \"y\");")]
	[InlineData("Console.WriteLine(Len(\"abc\") & Chr(66))", "Console.WriteLine(((string)(\"abc\")).Length.ToString() + ((char)66).ToString());")]
	[InlineData("Console.WriteLine(bo & Char.IsDigit(\"5\"c))", "Console.WriteLine(bo.ToString() + char.IsDigit('5').ToString());")]
	[InlineData("Console.WriteLine(UCase(\"a\"c) & LCase(\"B\"c))", "Console.WriteLine(char.ToUpper('a').ToString() + char.ToLower('B').ToString());")] // the overload for the arguments' own types
	public void OperandsAreJoinedAsText(string statement, string expected)
	{
		CsFormattedCode code = new CsFormattedCode("Module M\r\n    Sub T(s As Short, u As UInteger, bo As Boolean, l As Long, d As Double)\r\n        " + statement + "\r\n    End Sub\r\nEnd Module\r\n", false, "t.vb");
		code.Convert();
		Assert.Contains(expected, code.ConvertedCode);
	}
}

/* VB's '*', '/', '^', '\' and Mod bind more tightly than '&': a Char joined to such an operand (before or after '&') turns the whole operand into text; an index into a String element of a List(Of String) or a String() is a Char joined as text. */
[Collection("Console")]
public class CharJoinedToArithmeticTests
{
	[Theory]
	[InlineData("Console.WriteLine(s(0) & s.Length / 2)", "Console.WriteLine(s[0].ToString() + (s.Length / 2.0).ToString());")]
	[InlineData("Console.WriteLine(n Mod 4 & s(4))", "Console.WriteLine((n % 4).ToString() + s[4].ToString());")]
	[InlineData("Console.WriteLine(words(0)(0) & words.Count)", "Console.WriteLine(words[0][0].ToString() + words.Count.ToString());")]
	[InlineData("Console.WriteLine(names(1)(0) & n * 2)", "Console.WriteLine(names[1][0].ToString() + (n * 2).ToString());")]
	public void WholeOperandIsJoinedAsText(string statement, string expected)
	{
		CsFormattedCode code = new CsFormattedCode("Module M\r\n    Sub T(s As String, n As Integer, words As List(Of String), names() As String)\r\n        " + statement + "\r\n    End Sub\r\nEnd Module\r\n", false, "t.vb");
		code.Convert();
		Assert.Contains(expected, code.ConvertedCode);
	}
}
