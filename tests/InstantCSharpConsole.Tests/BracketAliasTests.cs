using Xunit;

public class TextAliasBracketTests
{
	[Theory]
	[InlineData("Foo(Of Integer, List(Of String))(x)", 3, "Integer, List(Of String)")]
	[InlineData("Foo(of T)", 3, "T")]
	[InlineData("Foo(Office)", 3, "")]
	[InlineData("Foo(Of T", 3, "")]
	public void TypeArgumentsOnlyFromAnOfGroup(string text, int open, string expected)
	{
		Assert.Equal(expected, BracketHelper.GetTypeArguments(text, open));
	}

	[Theory]
	[InlineData("Color.Red", true)]
	[InlineData("Red", false)]
	[InlineData("a.b(1)", false)]
	public void QualifiedNameIsDottedIdentifiers(string text, bool expected)
	{
		Assert.Equal(expected, Identifiers.Is_Qualified_Name(text));
	}
}
