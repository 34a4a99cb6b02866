using Xunit;

// a reference to an array that a ReDim statement sizes turns the whole statement into an array creation, or into
// Array.Resize with Preserve (VB's upper bound + 1 is the C# length); elsewhere its argument list is only an index
public class ReDimOfDeclaredArrayTests
{
	[Theory]
	[InlineData("    ReDim Preserve arr(4)", "    System.Array.Resize(ref arr, 5)")]
	[InlineData("    ReDim arr(n)", "    arr = new int[n + 1]")]
	[InlineData("    arr(4) = 1", "    arr[4] = 1")]
	public void ArrayReference_InReDim_ConvertsTheStatement(string line, string expected)
	{
		int start = line.IndexOf("arr");
		int end = start + 3;
		_g4513.ApplyConversion(new _g4513("int", "", "[]", false, null, true), ref line, ref start, ref end, out bool changed);
		Assert.Equal(expected, line);
		Assert.True(changed);
	}

	// a jagged array's elements keep their own ranks; an element sized through its index is one of them
	[Theory]
	[InlineData("    ReDim jag(3)", "    jag = new int[4][]")]
	[InlineData("    ReDim jag(1)(3)", "    jag[1] = new int[4]")]
	public void JaggedArray_InReDim_KeepsTheElementRanks(string line, string expected)
	{
		int start = line.IndexOf("jag");
		int end = start + 3;
		_g4513.ApplyConversion(new _g4513("int", "", "()()", false, null, true), ref line, ref start, ref end, out bool changed);
		Assert.Equal(expected, line);
		Assert.True(changed);
	}
}
