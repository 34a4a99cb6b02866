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

/* A For loop keeps the limits VB gives it: a bare negative bound is no "- 1" or "+ 1" to take off, and a negative literal step counts down also from a lower start. */
[Collection("Console")]
public class ForLoopBoundTests
{
	[Theory]
	[InlineData("For i = 0 To -1", "for (var i = 0; i <= -1; i++)")]
	[InlineData("For i As Integer = 1 To n - 1", "for (int i = 1; i < n; i++)")]
	[InlineData("For i = 5 To +1 Step -1", "for (var i = 5; i >= +1; i--)")]
	[InlineData("For i = 1 To 10 Step -2", "for (var i = 1; i >= 10; i -= 2)")]
	public void ConvertedLoopKeepsItsLimits(string vbLine, string expected)
	{
		var code = new CsFormattedCode("Module M\r\n    Sub Main()\r\n        Dim n As Integer = 4\r\n        " + vbLine + "\r\n        Next\r\n    End Sub\r\nEnd Module\r\n", false, "t.vb");
		code.Convert();
		Assert.Contains(expected, code.ConvertedCode);
	}
}
