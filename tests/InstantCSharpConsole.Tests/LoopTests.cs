using Xunit;

/* Rules of the For Each helpers of LoopConverter: the element type of a dictionary, the array literal as a foreach collection. */
public class LoopTests
{
	[Theory]
	[InlineData("System.Collections.Generic.Dictionary", true)]
	[InlineData("SortedList(Of String, Integer)", true)]
	[InlineData("IReadOnlyDictionary<string, int>", true)]
	[InlineData("List", false)]
	[InlineData("DictionaryBase2", false)]
	public void DictionaryTypesYieldPairs(string typeName, bool expected)
	{
		Assert.Equal(expected, CollectionTypes.IsDictionary(typeName));
	}

	[Theory]
	[InlineData("foreach (var x in {1, 2})", 17, "foreach (var x in new[] {1, 2})")]
	[InlineData("foreach (var x in items)", 17, "foreach (var x in items)")]
	[InlineData("foreach (var x in f({1}))", 17, "foreach (var x in f({1}))")]
	public void ArrayLiteralCollectionBecomesImplicitArray(string line, int index, string expected)
	{
		CollectionExpressionConverter.Convert(ref line, index);
		Assert.Equal(expected, line);
	}
}
