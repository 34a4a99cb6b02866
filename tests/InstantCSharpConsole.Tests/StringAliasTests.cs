using Xunit;

/* Rules of the descriptive text helpers that no _g helper covers: leading-only replacement, trailing-only trim, whitespace removal, outdenting. */
public class TextAliasText2Tests
{
	[Theory]
	[InlineData("\t\t\tcase 1:", "\t\t\t", "\t", "\tcase 1:")]       // the leading indentation is replaced
	[InlineData("\tx = \"\t\t\t\"", "\t\t\t", "\t", "\tx = \"\t\t\t\"")] // not leading: unchanged, even when it occurs later
	public void ReplaceLeadingReplacesOnlyAtTheStart(string line, string indentation, string replacement, string expected)
	{
		Assert.Equal(expected, Strings.Replace_Leading(line, indentation, replacement));
	}

	[Fact]
	public void FinalPassTrimKeepsTheIndentation()
	{
		Assert.Equal("\t\tx = 1;", Strings.Trim("\t\tx = 1;  \t"));
	}

	[Fact]
	public void RemoveWhitespaceRemovesTabsAndLineBreaksToo()
	{
		Assert.Equal("if(x!=null)", StringHelper.RemoveWhitespace("if (x\t!= null)\r\n"));
	}

	[Theory]
	[InlineData("\t\tx = 1", 1, "\tx = 1")]
	[InlineData("", 1, "")] // a blank line in the block stays blank
	public void RemoveLeadingCharactersOutdentsAndKeepsBlankLines(string line, int count, string expected)
	{
		Assert.Equal(expected, JavaTokenParser.RemoveLeadingCharacters(line, count));
	}
}
