using System.Collections.Generic;
using System.IO;
using Xunit;

/* Rule: VB integer division "\" stays an integer division in C# ("a / b" on ints, non-integral operands
   through Convert.ToInt32; its operands are those VB binds to it, "+" and "-" beside it stay outside), while VB "/" on ints still becomes a floating point division (with a Decimal operand, a Decimal literal included, a Decimal one; with an operand of a Structure or Class of the
   program, that type's own Operator /). */
[Collection("Console")]
public class IntegerDivisionStaysIntegralTests
{
	[Theory]
	[InlineData("Console.WriteLine(10 \\ zero)", "Console.WriteLine(10 / zero);")]
	[InlineData("Console.WriteLine(d \\ zero)", "Console.WriteLine(Convert.ToInt32(d) / zero);")]
	[InlineData("Console.WriteLine((zero \\ 3) * 3 + d \\ 3 - 1)", "Console.WriteLine((zero / 3) * 3 + Convert.ToInt32(d) / 3 - 1);")]
	[InlineData("Console.WriteLine(d + zero \\ 3)", "Console.WriteLine(d + zero / 3);")]
	[InlineData("Console.WriteLine(10 / zero)", "Console.WriteLine(10 / (double)zero);")]
	[InlineData("Console.WriteLine(m / 4)", "Console.WriteLine(m / 4);")]
	[InlineData("Console.WriteLine(zero / 4D)", "Console.WriteLine(zero / 4M);")]
	[InlineData("Console.WriteLine((zero / 4@).ToString())", "Console.WriteLine((zero / 4M).ToString());")]
	[InlineData("Console.WriteLine((p / 4).X)", "Console.WriteLine((p / 4).X);")]
	public void IntegerDivisionIsNotMadeFloatingPoint(string statement, string expected)
	{
		DisableCustomReplacements();
		string vb = "Structure Pt\r\n    Public X As Integer\r\n    Public Shared Operator /(a As Pt, n As Integer) As Pt\r\n        Return a\r\n    End Operator\r\nEnd Structure\r\nModule M\r\n    Sub Main()\r\n        Dim zero As Integer = 0\r\n        Dim d As Double = 2.5\r\n        Dim m As Decimal = 10\r\n        Dim p As Pt\r\n        " + statement + "\r\n    End Sub\r\nEnd Module\r\n";
		var converter = new CsFormattedCode(vb, false, "t.vb");
		converter.Convert();
		Assert.Contains(expected, converter.ConvertedCode);
	}

	// custom replacements another test loaded into the shared options would rewrite the sample
	private static void DisableCustomReplacements()
	{
		var lines = new List<string>();
		for (int n = 1; OptionsStore.GetString("custom_replacement_" + n, null) != null; n++)
			lines.Add("custom_replacement_" + n + "_options = Disabled");
		string path = Path.GetTempFileName();
		File.WriteAllLines(path, lines);
		OptionsStore.Load(path);
		File.Delete(path);
	}
}

/* Rule: an integral value assigned keeps what VB computes: C#'s operators on a Byte or Short give an int, cast back to the
   target; an enum value as the first operand is cast to the target alone. */
[Collection("Console")]
public class AssignedIntegralValueTests
{
	[Theory]
	[InlineData("Dim z As Byte = x Or y", "byte z = (byte)(x | y);")]
	[InlineData("Dim s As Short = sx - sy", "short s = (short)(sx - sy);")]
	[InlineData("Dim t As Integer = lv + 1", "int t = (int)lv + 1;")]
	public void ValueIsCastToTheTarget(string statement, string expected)
	{
		string vb = "Enum Level\r\n    High = 5\r\nEnd Enum\r\nModule M\r\n    Sub Main()\r\n        Dim x As Byte = 1\r\n        Dim y As Byte = 2\r\n        Dim sx As Short = 3\r\n        Dim sy As Short = 4\r\n        Dim lv As Level = Level.High\r\n        " + statement + "\r\n    End Sub\r\nEnd Module\r\n";
		var converter = new CsFormattedCode(vb, false, "t.vb");
		converter.Convert();
		Assert.Contains(expected, converter.ConvertedCode);
	}
}

/* Rule: a LINQ method's result has the type of the overloads that take its qualifier and its lambda's result (_g1085.ReturnType):
   Sum, Max, First of Decimals are Decimals, and '/' on them stays a Decimal division; on Integers it is made floating point.
   So are an Aggregate's value (its converted query's call) and a query's Select member, of the type of its value. */
[Collection("Console")]
public class LibraryResultDivisionTests
{
	[Theory]
	[InlineData("Console.WriteLine(prices.Sum() / 4 & \" \" & prices.Max() / 2)", "Console.WriteLine(prices.Sum() / 4 + \" \" + prices.Max() / 2);")]
	[InlineData("Dim f = prices.First()\r\n        Console.WriteLine(f / 2)", "Console.WriteLine(f / 2);")]
	[InlineData("Console.WriteLine(prices.Sum(Function(p) p * 2) / 4)", "Console.WriteLine(prices.Sum((p) => p * 2) / 4);")]
	[InlineData("Console.WriteLine(counts.Sum(Function(c) c * 2) / 4)", "Console.WriteLine(counts.Sum((c) => c * 2) / 4.0);")]
	[InlineData("Dim t = Aggregate p In prices Into Sum(p)\r\n        Console.WriteLine(t / 4)", "Console.WriteLine(t / 4);")]
	[InlineData("Dim q = From p In prices Select p, Half = p * 2\r\n        For Each x In q\r\n            Console.WriteLine(x.Half / 4)\r\n        Next", "Console.WriteLine(x.Half / 4);")]
	public void DivisionOfLibraryResultKeepsItsType(string statement, string expected)
	{
		string vb = "Option Infer On\r\nModule M\r\n    Sub Main()\r\n        Dim prices As New List(Of Decimal) From {2.5D}\r\n        Dim counts() As Integer = {3}\r\n        " + statement + "\r\n    End Sub\r\nEnd Module\r\n";
		var converter = new CsFormattedCode(vb, false, "t.vb");
		converter.Convert();
		Assert.Contains(expected, converter.ConvertedCode);
	}
}
