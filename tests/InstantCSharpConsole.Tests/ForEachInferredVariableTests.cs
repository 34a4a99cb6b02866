using Xunit;

/* A For Each loop variable without As (inferred under Option Infer) is declared by the foreach itself; one named like a
   parameter of the enclosing method is renamed, the parameter being read from the method whose body holds the loop.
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
	[InlineData("Outer.Inner", "foreach (Outer.Inner e in items)")]
	[InlineData("Gen(Of Integer).Node", "foreach (Gen<int>.Node e in items)")]
	[InlineData("System.String", "foreach (System.String e in items)")]
	public void ForEachVariableTakesTheWholeType(string type, string expected)
	{
		string vb = "Public Class Outer\r\n    Public Class Inner\r\n    End Class\r\nEnd Class\r\nPublic Class Gen(Of T)\r\n    Public Class Node\r\n    End Class\r\nEnd Class\r\nModule M\r\n    Sub Main()\r\n        Dim items As New List(Of " + type + ")\r\n        For Each e As " + type + " In items\r\n            Console.WriteLine(e)\r\n        Next\r\n    End Sub\r\nEnd Module\r\n";
		var code = new CsFormattedCode(vb, false, "t.vb");
		code.Convert();
		Assert.Contains(expected, code.ConvertedCode);
	}
}
