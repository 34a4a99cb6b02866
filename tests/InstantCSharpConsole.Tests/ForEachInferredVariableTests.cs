using Xunit;

/* A For Each loop variable without As (inferred under Option Infer) is declared by the foreach itself; one named like a
   parameter of the enclosing method is renamed, the parameter being read from the method whose body holds the loop. A For
   variable without As has the type of its start value; a For Each one over a collection of no known element type (an ArrayList)
   stays 'var', not the collection's type; over a jagged array it is an array, over another library collection (a Dictionary's
   Values) it has the type of the collection's IEnumerable(Of T), over a query that only filters or orders its source the source's element.
   One declared As a type takes the whole type: qualified, nested in a generic type, or a library type's full name. */
[Collection("Console")]
public class ForEachInferredVariableTests
{
	[Theory]
	[InlineData("Sub Main()", "foreach (var s in items)")]
	[InlineData("Sub Main(ByVal s As Integer)", "foreach (int sWithinLoop in items)")]
	public void ForEachWithoutAsIsConverted(string header, string expected)
	{
		string vb = "Module M\r\n    " + header + "\r\n        Dim items As New List(Of Integer)\r\n        For Each s In items\r\n            Console.WriteLine(s)\r\n        Next\r\n    End Sub\r\nEnd Module\r\n";
		var code = new CsFormattedCode(vb, false, "t.vb");
		code.Convert();
		Assert.Contains(expected, code.ConvertedCode);
		Assert.DoesNotContain("could not be converted", code.ConvertedCode);
	}

	[Theory]
	[InlineData("For n = 1 To 2\r\n            Console.WriteLine(n & n)", "Console.WriteLine(n.ToString() + n.ToString());")]
	[InlineData("Dim d As Double = 2.5\r\n        Dim price As Decimal = 1\r\n        For x = price * d To 9\r\n            Console.WriteLine(x \\ 2)", "Console.WriteLine(Convert.ToInt32(x) / 2);")]
	[InlineData("For Each n In New ArrayList From {\"x\"}\r\n            Console.WriteLine(n)", "foreach (var n in new ArrayList() {\"x\"})")]
	[InlineData("Dim grid()() As Integer = {New Integer() {1, 2}}\r\n        For Each row In grid\r\n            Console.WriteLine(row(1))", "Console.WriteLine(row[1]);")]
	[InlineData("Dim d As New Dictionary(Of String, List(Of Integer))\r\n        For Each l In d.Values\r\n            Console.WriteLine(l(0))", "Console.WriteLine(l[0]);")]
	[InlineData("Dim d As New Dictionary(Of String, List(Of Integer))\r\n        For Each kv In From p In d Order By p.Key\r\n            Console.WriteLine(kv.Value(0))", "Console.WriteLine(kv.Value[0]);")]
	public void LoopVariableWithoutAsHasTheTypeItTakes(string loop, string expected)
	{
		string vb = "Module M\r\n    Sub Main()\r\n        " + loop + "\r\n        Next\r\n    End Sub\r\nEnd Module\r\n";
		var code = new CsFormattedCode(vb, false, "t.vb");
		code.Convert();
		Assert.Contains(expected, code.ConvertedCode);
	}

	[Theory]
	[InlineData("Outer.Inner", "foreach (Outer.Inner e in items)")]
	[InlineData("Gen(Of Integer).Node", "foreach (Gen<int>.Node e in items)")]
	[InlineData("System.String", "foreach (System.String e in items)")]
	[InlineData("KeyValuePair(Of String, Integer(,))", "foreach (KeyValuePair<string, int[,]> e in items)")]
	public void ForEachVariableTakesTheWholeType(string type, string expected)
	{
		string vb = "Public Class Outer\r\n    Public Class Inner\r\n    End Class\r\nEnd Class\r\nPublic Class Gen(Of T)\r\n    Public Class Node\r\n    End Class\r\nEnd Class\r\nModule M\r\n    Sub Main()\r\n        Dim items As New List(Of " + type + ")\r\n        For Each e As " + type + " In items\r\n            Console.WriteLine(e)\r\n        Next\r\n    End Sub\r\nEnd Module\r\n";
		var code = new CsFormattedCode(vb, false, "t.vb");
		code.Convert();
		Assert.Contains(expected, code.ConvertedCode);
	}

	// a query's elements are no values of its last Select item's type ("Len = w.Length" is no int element)
	[Fact]
	public void ForEachOverAQueryOfSeveralItemsIsVar()
	{
		string vb = "Option Infer On\r\nModule M\r\n    Sub Main()\r\n        Dim words() As String = {\"a\"}\r\n        Dim q = From w In words Select Word = w, Len = w.Length\r\n        For Each x In q\r\n            Console.WriteLine(x.Word & x.Len)\r\n        Next\r\n    End Sub\r\nEnd Module\r\n";
		var code = new CsFormattedCode(vb, false, "t.vb");
		code.Convert();
		Assert.Contains("foreach (var x in q)", code.ConvertedCode);
	}
}
