using Xunit;

/* Rules of the code-aware text helper _g3115. */
public class CodeTextTests
{
	[Theory]
	[InlineData("x = \"a b\" + b", "b", 0, 12)]         // inside a literal is skipped
	[InlineData("s = \"say \"\"b\"\"\" & b", "b", 0, 18)] // "" does not end the literal
	[InlineData("x = \"a\" + \"b\"", "\"", 5, 10)]      // a quote opening a literal is found
	public void IndexOfSkipsStringLiterals(string text, string find, int start, int expected)
	{
		Assert.Equal(expected, _g3115._g3164(text, find, start));
	}

	[Theory]
	[InlineData("Dim name = x.name + rename", "name", 4)]  // not inside a word, not after '.'
	[InlineData("a.Name + NAME", "name", -1)]               // match case
	public void IndexOfWordIsWholeUnqualifiedWord(string text, string word, int expected)
	{
		Assert.Equal(expected, _g3115.Copyright_LorriVik_g3166(text, word, 0, true));
	}

	[Fact]
	public void IndexOfWordIgnoresCaseWhenAsked()
	{
		Assert.Equal(9, _g3115.Copyright_LorriVik_g3166("a.Name + NAME", "name", 0, false));
	}

	[Theory]
	[InlineData(false, true, "q = q + \"q\" + seq", "x = q + \"q\" + seq")]
	[InlineData(true, true, "q = q + \"q\" + seq", "x = x + \"q\" + seq")]
	[InlineData(true, false, "Q = q.q", "x = x.q")]
	public void WholeWordReplaceFirstOrAll(bool all, bool matchCase, string text, string expected)
	{
		Assert.Equal(expected, _g3115._g3160(text, "q", "x", all, matchCase));
	}

	[Fact]
	public void ReplaceMatchesWholeWordsOnly()
	{
		Assert.Equal("System.Xml.Linq + system.XmlDoc", _g3115._g3158("system.xml.Linq + system.XmlDoc", "System.Xml", "System.Xml", true, false));
	}

	[Fact]
	public void PlainReplaceMatchesInsideWordsButNotInsideLiterals()
	{
		Assert.Equal("x = 0x10 + \"&H\"", _g3115._g3159("x = &h10 + \"&H\"", "&H", "0x", true, false));
	}

	[Theory]
	[InlineData("\tOn Error GoTo 0", 0, "On Error", true, true, true)]
	[InlineData("\tOn Error GoTo 0", 0, "On Error", false, true, false)]
	[InlineData("on error", 0, "On Error", true, true, false)]
	[InlineData("on error", 0, "On Error", true, false, true)]
	public void MatchAtSkipsLeadingSpaceAndMatchesCase(string text, int at, string find, bool skipSpace, bool matchCase, bool expected)
	{
		Assert.Equal(expected, _g3115._g3143(text, at, find, skipSpace, matchCase));
	}

	[Fact]
	public void EndsAtSkipsTrailingSpace()
	{
		Assert.True(_g3115._g3144("x As  ", 5, "As", true, true));
		Assert.False(_g3115._g3144("x As  ", 5, "As", false, true));
	}

	[Fact]
	public void SplitTopLevelKeepsBracketsAndLiteralsWhole()
	{
		Assert.Equal(new[] { "f(a, b)", " \"c, (d\"", " {1, [2, 3]}" }, _g3115.Copyright_LorriVik_g3161("f(a, b), \"c, (d\", {1, [2, 3]}", ',', false));
	}

	[Fact]
	public void InsideStringAndClosingQuote()
	{
		string line = "x = \"a\"\"b\\\" + c";
		Assert.Equal(10, _g3115.Copyright_LorriVik_g3176(line, 4));
		Assert.True(_g3115.Copyright_LorriVik_g3171(line, 9));
		Assert.False(_g3115.Copyright_LorriVik_g3171(line, 12));
	}

	[Fact]
	public void CollapseSpacesKeepsIndentAndLiterals()
	{
		string line = "\t\tx  =   \"a  b\"";
		_g3115._g3167(ref line);
		Assert.Equal("\t\tx = \"a  b\"", line);
	}

	[Theory]
	[InlineData("\"a\"", true, true)]
	[InlineData("\"a\"c", false, true)]
	[InlineData("\"a\" & \"b\"", false, false)]
	public void StringAndCharLiterals(string text, bool isString, bool isStringOrChar)
	{
		Assert.Equal(isString, _g3115._g3148(text));
		Assert.Equal(isStringOrChar, _g3115.Copyright_LorriVik_g3146(text));
	}

	[Fact]
	public void ContainsCharOutsideSet()
	{
		Assert.False(_g3115.Copyright_LorriVik_g3151("1/2/2000 10:00 AM", "0123456789 -/:aApPmM"));
		Assert.True(_g3115.Copyright_LorriVik_g3151("{ x }", "{} "));
	}

	[Fact]
	public void LastIndexOfWordBeforePosition()
	{
		Assert.Equal(0, _g3115._g3169("Else x Else", "Else", 8, true));
	}

	[Fact]
	public void IndentationIsNormalisedToTabs()
	{
		Assert.Equal("\t\t x", _g3115._g3189("    \t x"));
	}
}
