using Xunit;

/* Rules: an argument list after a local of a type whose default property is an indexer (Dictionary, List, String) is an index
   ("dict(k)" -> "dict[k]"; "jag(i)(j)" -> "jag[i][j]" for a jagged array), while a call on a local of another type keeps its parentheses; "TypeOf x Is T" becomes
   "x is T" (Is turns into == before the TypeOf conversion, which looks for it). */
[Collection("Console")]
public class IndexerAndTypeOfTests
{
	[Theory]
	[InlineData("Dim dict As New Dictionary(Of String, Integer)", "dict(\"a\") = 1", "dict[\"a\"] = 1;")]
	[InlineData("Dim s As String = \"abc\"", "Console.WriteLine(s(1))", "Console.WriteLine(s[1]);")]
	[InlineData("Dim f As Func(Of Integer, Integer) = Function(n) n", "Console.WriteLine(f(1))", "Console.WriteLine(f(1));")]
	[InlineData("Dim jag()() As Integer = {New Integer() {1}}", "jag(0)(0) = 9", "jag[0][0] = 9;")] // one index for each rank of the array suffix (_g3569._g3633)
	[InlineData("Dim fs() As Func(Of Integer, Integer) = {Function(n) n}", "Console.WriteLine(fs(0)(5))", "Console.WriteLine(fs[0](5));")] // then a call of the element
	[InlineData("Dim obj As Object = \"x\"", "Dim b As Boolean = TypeOf obj Is Integer", "bool b = obj is int;")]
	public void IndexOrTypeTestIsConverted(string declaration, string statement, string expected)
	{
		string vb = "Imports System.Collections.Generic\r\nModule M\r\n    Sub Main()\r\n        " + declaration + "\r\n        " + statement + "\r\n    End Sub\r\nEnd Module\r\n";
		var converter = new CsFormattedCode(vb, false, "t.vb");
		converter.Convert();
		Assert.Contains(expected, converter.ConvertedCode);
	}
}
