using Xunit;

/* Rule: the VB type name tested by "TypeOf x Is T" or taken by "GetType(T)" becomes its C# name, as in declarations
   ("String" -> "string"), its array parentheses made brackets ("Integer()" -> "int[]"). */
[Collection("Console")]
public class TypeTestTypeNameIsCSharpTests
{
	[Theory]
	[InlineData("If TypeOf obj Is String Then Console.WriteLine(1)", "if (obj is string)")]
	[InlineData("Dim t As Type = GetType(Integer())", "Type t = typeof(int[]);")]
	[InlineData("If TypeOf obj Is Integer() Then Console.WriteLine(1)", "if (obj is int[])")]
	public void TypeNameIsConverted(string statement, string expected)
	{
		string vb = "Module M\r\n    Sub Main()\r\n        Dim obj As Object = \"x\"\r\n        " + statement + "\r\n    End Sub\r\nEnd Module\r\n";
		var converter = new CsFormattedCode(vb, false, "t.vb");
		converter.Convert();
		Assert.Contains(expected, converter.ConvertedCode);
	}
}

/* Rule: a VB type keyword qualifying a member (as written, or as CInt/CLng and the pre-pass write it) becomes its C# name from
   _g2770's type table ("Integer.MaxValue" -> "int.MaxValue", "Date.MinValue" -> "DateTime.MinValue"); a nullable type becomes "T?". */
[Collection("Console")]
public class TypeKeywordIsCSharpTests
{
	[Theory]
	[InlineData("Console.WriteLine(Integer.MaxValue)", "Console.WriteLine(int.MaxValue);")]
	[InlineData("Console.WriteLine(CLng(\"5\"))", "Console.WriteLine(long.Parse(\"5\"));")]
	[InlineData("Console.WriteLine(Date.MinValue)", "Console.WriteLine(DateTime.MinValue);")]
	[InlineData("Dim n As Integer? = Nothing", "        int? n = null;")]
	public void TypeKeywordIsConverted(string statement, string expected)
	{
		var converter = new CsFormattedCode("Module M\r\n    Sub Main()\r\n        " + statement + "\r\n    End Sub\r\nEnd Module\r\n", false, "t.vb");
		converter.Convert();
		Assert.Contains(expected, converter.ConvertedCode);
	}
}
