using Xunit;

/* Rules of the numeric text helper Copyright_LorriVik_g2251: index and bound shifts, integer literal types, VB literal suffixes. */
public class NumericTextTests
{
	[Theory]
	[InlineData("3", "2", "4")]
	[InlineData("i + 1", "i", "i + 1 + 1")]
	[InlineData("n - 1", "n - 1 - 1", "n")]
	[InlineData("n", "n - 1", "n + 1")]
	public void OneBasedIndexAndUpperBoundAreShiftedByOne(string text, string zeroBased, string length)
	{
		Assert.Equal(zeroBased, Copyright_LorriVik_g2251._g2289(text));
		Assert.Equal(length, Copyright_LorriVik_g2251._g2290(text));
	}

	[Theory]
	[InlineData("10", BasicDataType.Int, false)]
	[InlineData("5L", BasicDataType.Long, true)]
	[InlineData("3000000000", BasicDataType.Long, true)]
	[InlineData("&HFF", BasicDataType.Int, false)]
	public void IntegerLiteralHasTheTypeOfItsSuffixOrValue(string literal, BasicDataType kind, bool outOfRange)
	{
		Assert.True(Copyright_LorriVik_g2251.Copyright_LorriVik_g2256(literal, out BasicDataType found, out bool wider));
		Assert.Equal(kind, found);
		Assert.Equal(outOfRange, wider);
	}

	[Theory]
	[InlineData("1.5", false)]
	[InlineData("5X", false)]
	public void OnlyIntegerLiteralsAreIntegerLiterals(string text, bool expected)
	{
		Assert.Equal(expected, Copyright_LorriVik_g2251.Copyright_LorriVik_g2256(text));
	}

	[Theory]
	[InlineData("x = 1.5D + 2R", "x = 1.5M + 2D")]
	[InlineData("y = 7S * 3UI", "y = 7 * 3U")]
	[InlineData("s = \"2D\" & v2D", "s = \"2D\" & v2D")]
	public void VBLiteralSuffixesBecomeCSharpOnesOutsideStringsAndNames(string line, string expected)
	{
		Copyright_LorriVik_g2251._g2304(ref line);
		Assert.Equal(expected, line);
	}

	[Theory]
	[InlineData("0x7FFFFFFF", BasicDataType.Int, false)]
	[InlineData("0x80000000", BasicDataType.UnsignedInt, false)]
	[InlineData("0x80000000L", BasicDataType.Long, true)]
	[InlineData("0x100000000", BasicDataType.Long, false)]
	public void HexLiteralHasTheCSharpTypeOfItsValue(string literal, BasicDataType kind, bool suffix)
	{
		Assert.Equal(kind, Copyright_LorriVik_g2251._g2312(literal, out bool hasSuffix));
		Assert.Equal(suffix, hasSuffix);
	}

	[Theory]
	[InlineData("0xFFu)", 5)]
	[InlineData("0xFFI)", 4)]
	public void HexLiteralLengthTakesUAndLSuffixesOnly(string text, int length)
	{
		Assert.Equal(length, Copyright_LorriVik_g2251._g2313(text));
	}
}

/* The pre-pass gives the number literals of every line their C# type suffix, not only those of a line with '&': VB's Decimal D is C#'s M. */
[Collection("Console")]
public class LiteralSuffixConversionTests
{
	[Fact]
	public void DecimalLiteralTakesTheCSharpSuffix()
	{
		var code = new CsFormattedCode("Module M\r\n    Sub Main()\r\n        Dim d = 3D\r\n        Console.WriteLine(d)\r\n    End Sub\r\nEnd Module\r\n", false, "t.vb");
		code.Convert();
		Assert.Contains(" d = 3M;", code.ConvertedCode);
	}

	// VB's &H100000000 is a Long and &H8000000000000000 a Long's bits: neither is cut to an int
	[Fact]
	public void HexLiteralWiderThan32BitsStaysALong()
	{
		var code = new CsFormattedCode("Module M\r\n    Sub Main()\r\n        Dim a As Long = &H100000000\r\n        Dim b As Long = &H8000000000000000\r\n    End Sub\r\nEnd Module\r\n", false, "t.vb");
		code.Convert();
		Assert.Contains(" a = 0x100000000;", code.ConvertedCode);
		Assert.Contains(" b = unchecked((long)0x8000000000000000);", code.ConvertedCode);
	}
}
