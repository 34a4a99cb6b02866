using Xunit;

public class CTypeHelpersTests
{
	[Theory]
	[InlineData("123", true)]
	[InlineData("1.5", false)]
	[InlineData("-1", false)]
	public void DecimalIntegerIsDigitsOnly(string text, bool expected) => Assert.Equal(expected, TypesHelper.isDecimalInteger(text));

	[Theory]
	[InlineData("5L", true)]
	[InlineData("2.5m", true)]
	[InlineData("5", false)]
	[InlineData("x1L", false)]
	public void TypedLiteralNeedsASuffix(string text, bool expected) => Assert.Equal(expected, TypesHelper.isTypedLiteral(text));

	[Fact]
	public void NestedContentAndStringsAreEmptied() => Assert.Equal("a() - \"\"", NodeClass.stripNestedContent("a(b(1 + 2)) - \"x-y\""));
}
