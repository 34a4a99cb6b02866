using Xunit;

/* Rules of the keyword tables _g2099: C# keywords are matched in their case, VB reserved keywords in any case or in the pre-pass case. */
public class KeywordTableTests
{
	[Theory]
	[InlineData("class", true)]
	[InlineData("Class", false)]
	[InlineData("nameof", false)]
	public void CSharpReservedKeywordsMatchOnlyInLowerCase(string word, bool expected)
	{
		Assert.Equal(expected, _g2099._g2128(word));
	}

	[Theory]
	[InlineData("ByVal", true, true)]
	[InlineData("byval", true, false)]
	[InlineData("Text", false, false)]
	public void VBKeywordsMatchInAnyCaseOrInThePrePassCase(string word, bool anyCase, bool prePassCase)
	{
		Assert.Equal(anyCase, _g2099._g2117(word));
		Assert.Equal(prePassCase, _g2099._g2129(word));
	}
}
