using Xunit;

public class StatementConversionTests
{
	[Theory]
	[InlineData("b = x is (Foo)", 9, "b = x is Foo")]
	[InlineData("b = s == (\"a)\")", 9, "b = s == \"a)\"")]
	[InlineData("b = x is List(Of T)", 13, "b = x is List(Of T)")]
	[InlineData("b = x is a[0](Foo)", 13, "b = x is a[0](Foo)")]
	public void RedundantParenthesesGoOnlyWhenTheyGroup(string line, int openIndex, string expected)
	{
		RedundantParentheses.Remove(ref line, openIndex);
		Assert.Equal(expected, line);
	}

	[Theory]
	[InlineData("System.EventHandler`1", "System.EventHandler")]
	[InlineData("Outer`1/Inner+Deeper`12", "Outer.Inner.Deeper")]
	public void AssemblyTypeNamesTakeCSharpForm(string typeName, string expected)
	{
		Assert.Equal(expected, CodeParser.SimplifyTypeName(typeName));
	}

	[Theory]
	[InlineData("Private a(5) As Integer", true, false)]
	[InlineData("Private a As Integer() = {1, 2}", false, true)]
	[InlineData("Private f As Foo = Bar(1)", false, false)]
	[InlineData("Private s = \"As (x)\"", false, false)]
	public void FieldDeclarationBoundsAreOnTheNameAndInitializersInBraces(string declaration, bool hasBounds, bool hasInitializer)
	{
		var info = new DeclarationInfo(declaration);
		Assert.Equal(hasBounds, info.HasArrayBounds);
		Assert.Equal(hasInitializer, info.HasInitializer);
	}
}
