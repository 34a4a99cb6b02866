using Xunit;

/* AttributeNameSpaces.ConvertSimpleFulllNames: a namespace named by its inner part, relative to an imported namespace, gets its full name. */
[Collection("Console")]
public class NamespacePartTests
{
	[Theory]
	[InlineData("x = New Inner.Thing()", "x = New Outer.Inner.Thing()")]         // a type of the inner namespace of an import
	[InlineData("x = New Outer.Inner.Thing()", "x = New Outer.Inner.Thing()")]   // already qualified: left alone
	[InlineData("x = Inner.Other()", "x = Inner.Other()")]                       // no type of that namespace
	public void InnerNamespaceOfAnImportIsCompleted(string line, string expected)
	{
		AttributeNameSpaces.Clear();
		AttributeNameSpaces.AddFoundName("Outer.Inner", "Thing", "");
		AttributeNameSpaces.FindNameSpace("Outer");
		AttributeNameSpaces.ConvertSimpleFulllNames(ref line);
		Assert.Equal(expected, line);
	}
}
