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
}
