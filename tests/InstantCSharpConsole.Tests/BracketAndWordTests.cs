using Xunit;

public class BracketAndWordTests
{
	[Theory]
	[InlineData("f(a, \")\", g(b)) + 1", 1, 14)]
	[InlineData("x = (\"a\"\"(\" & y(1))", 4, 18)]
	[InlineData("c == '(' ? (d) : e", 11, 13)]
	[InlineData("f(a", 1, -1)]
	public void ClosingBracketSkipsStringsAndNestedBrackets(string text, int open, int close)
	{
		Assert.Equal(close, BracketMatching._g323(text, open));
		if (close > -1)
		{
			Assert.Equal(open, BracketMatching._g328(text, close));
		}
	}

	[Fact]
	public void InnerTextIsBetweenTheMatchingBrackets()
	{
		Assert.Equal(" a(\")\") ", BracketMatching.Copyright_LorriVik_g321("f( a(\")\") )", 1));
		Assert.Equal("a(\")\")", BracketMatching._g320("f( a(\")\") )", 1));
	}

	[Fact]
	public void ChainsOfGroupsAreFollowedBothWays()
	{
		string text = "Sub Foo(Of T)(x As T)";
		Assert.Equal(7, BracketMatching._g333(text, text.Length - 1));
		Assert.Equal(text.Length - 1, BracketMatching._g343(text, 7));
	}

	[Theory]
	[InlineData("f(a, b) + c", 3, "Round", true)]
	[InlineData("f(a, b) + c", 9, "Round", false)]
	[InlineData("x = \"(\" & b", 9, "Round", false)]
	[InlineData("f(\")\", b)", 7, "Round", true)]
	[InlineData("{ f(a) }", 6, "Curly", true)]
	[InlineData("{ f(a) }", 6, "Round", false)]
	public void InsideBracketsOfAKind(string text, int index, string kind, bool inside)
	{
		Assert.Equal(inside, BracketMatching._g334(text, index, System.Enum.Parse<BracketKind>(kind)));
	}

	[Fact]
	public void ScopeRelationOfTwoPositions()
	{
		string text = "(From a In (From b In c Select b) Select a) Where";
		Assert.Equal(ScopeRelation.SecondIsNestedWithinFirst, BracketMatching._g339(text, 1, 12));
		Assert.Equal(ScopeRelation.SameScope, BracketMatching._g339(text, 1, 34));
		Assert.Equal(ScopeRelation.SecondIsOutsideOfFirst, BracketMatching._g339(text, 1, 44));
	}

	[Theory]
	[InlineData("List<Dictionary<int, string>>(x)", 4, 28)]
	[InlineData("a < b && c > d", 2, -1)]
	public void GenericAngleBracketsMatchOnlyTypeArgumentLists(string text, int open, int close)
	{
		Assert.Equal(close, BracketMatching._g345(text, open));
	}

	[Theory]
	[InlineData("Dim x As  System.Text.StringBuilder = y", 8, "System.Text.StringBuilder")]
	[InlineData("  Call Foo()", 0, "Call")]
	public void WordAtOrAfterIndexSkipsSpacesAndKeepsDots(string text, int index, string word)
	{
		Assert.Equal(word, CodeWords._g2087(text, index));
	}

	[Theory]
	[InlineData("x = a.b.Foo (", 11, "Foo", "a.b.Foo")]
	[InlineData("Me.Value", -1, "Value", "Me.Value")]
	public void WordAndDottedNameEndingAtIndex(string text, int index, string word, string dotted)
	{
		Assert.Equal(word, CodeWords._g2083(text, index));
		Assert.Equal(dotted, CodeWords._g2084(text, index));
	}

	[Fact]
	public void QualifiedNameGivesTheQualifierStart()
	{
		Assert.True(CodeWords._g2085("x = a.b.Foo()", 8, out int start));
		Assert.Equal(4, start);
		Assert.False(CodeWords._g2085("x = Foo()", 4));
	}

	[Theory]
	[InlineData("_name1", true)]
	[InlineData("1name", false)]
	[InlineData("a.b", false)]
	public void IsIdentifier(string text, bool expected)
	{
		Assert.Equal(expected, CodeWords._g2082(text));
	}

	[Fact]
	public void OrdinalFormsAreCaseSensitiveAndIgnoreCaseFormsAreNot()
	{
		Assert.False(_g825._g830("End Sub", "end"));
		Assert.True(_g825.Copyright_LorriVik_g831("End Sub", "end"));
		Assert.False(_g825._g833("10 AM", "am"));
		Assert.True(_g825._g834("10 AM", "am"));
		Assert.Equal(-1, _g825._g835("<RootNamespace>", "<rootnamespace>"));
		Assert.Equal(0, _g825.Copyright_LorriVik_g836("<RootNamespace>", "<rootnamespace>"));
	}

	[Fact]
	public void ReplaceRangeAndCharAt()
	{
		Assert.Equal("a == b", _g825._g828("a = b", 2, "=="));
		Assert.Equal("x[1]", _g825._g827("x(1)", 1, 3, "[1]"));
	}

	[Fact]
	public void LastIndexOfSearchesBackwardFromTheStart()
	{
		Assert.Equal(0, _g825._g838("ab ab", "ab", 3));
		Assert.Equal(3, _g825._g838("ab ab", "ab", 4));
	}

	[Fact]
	public void FirstOfSeveralValues()
	{
		Assert.Equal(2, _g825._g837("a || b && c", 0, new[] { "&&", "||" }, out string found));
		Assert.Equal("||", found);
	}
}
