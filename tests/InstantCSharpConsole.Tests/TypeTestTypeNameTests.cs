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
