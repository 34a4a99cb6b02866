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
