using Xunit;

/* Rules of the text helpers written under descriptive names (alias-text1): escaped quotes, name equality, space removal. */
public class TextAliasTestsAliasText1
{
	[Theory]
	[InlineData("\"a\\\"b\"", 3, true)]      // \" is escaped
	[InlineData("\"a\\\\\"", 4, false)]      // \\" : the backslash is escaped, the quote ends the string
	[InlineData("\"a\\\\\\\"b\"", 5, true)]  // \\\" : an odd run escapes the quote
	[InlineData("\"ab\"", 3, false)]
	public void QuoteIsEscapedByAnOddRunOfBackslashes(string text, int index, bool expected)
	{
		Assert.Equal(expected, CodeText.IsEscapedQuote(text, index));
	}

	[Theory]
	[InlineData("system", "System", true)]
	[InlineData("System.Xml", "System", false)]
	public void NamesAreEqualIgnoringCaseOnly(string name, string other, bool expected)
	{
		Assert.Equal(expected, ConversionHelpers.IsEqual(name, other));
	}

	[Fact]
	public void RemoveSpacesJoinsTheTokensButKeepsCase()
	{
		Assert.Equal("Count+=1;", StringExtensions.RemoveSpaces("Count += 1 ;"));
	}
}
