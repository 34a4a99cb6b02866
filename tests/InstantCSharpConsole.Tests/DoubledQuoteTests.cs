using Xunit;

/* The final pass escapes each "" of a VB string literal, read from its opening quote, as \" (FinalPass.AdjustQuotesInStrings):
   a "" next to the closing quote is the literal's own, the closing quote stays one; with verbatim strings the literal stays as it is. */
[Collection("Console")]
public class DoubledQuoteTests
{
	[Theory]
	[InlineData("r = \"say \"\"hi\"\" now\"", false, "r = \"say \\\"hi\\\" now\";")]
	[InlineData("r = \"say \"\"hi\"\"\"", false, "r = \"say \\\"hi\\\"\";")]
	[InlineData("r = \"\"\"quoted\"\"\"", false, "r = \"\\\"quoted\\\"\";")]
	[InlineData("r = s & \"\"\"\" & s", false, "r = s + \"\\\"\" + s;")]
	[InlineData("r = \"<a x=\"\"\" & s & \"\"\"/>\"", false, "r = \"<a x=\\\"\" + s + \"\\\"/>\";")]
	[InlineData("r = \"\"\"\"\"\"", false, "r = \"\\\"\\\"\";")]
	[InlineData("r = \"say \"\"hi\"\"\"", true, "r = @\"say \"\"hi\"\"\";")]
	public void DoubledQuotesBecomeEscapedQuotes(string statement, bool verbatim, string expected)
	{
		CsFormattedCode code = new CsFormattedCode("Module M\r\n    Sub T(s As String, r As String)\r\n        " + statement + "\r\n    End Sub\r\nEnd Module\r\n", false, "t.vb");
		OptionsStore.SetBool("use_verbatim_strings_instead_of_escaped_chars", verbatim);
		try
		{
			code.Convert();
		}
		finally
		{
			OptionsStore.SetBool("use_verbatim_strings_instead_of_escaped_chars", false);
		}
		Assert.Contains(expected, code.ConvertedCode);
	}
}
