using Xunit;

/* Rules: an argument list after a local of a type whose default property is an indexer (Dictionary, List, String, a user
   class with a Default property) or of an array type (also inferred from "New T() {...}", from a literal "{...}" or from a
   library call listed as returning an array, such as Split), or after the "()" of a call whose
   result is such a type, is an index ("dict(k)" -> "dict[k]", "F()(1)" -> "F()[1]", "jag(i)(j)" -> "jag[i][j]" for a jagged array),
   an array index of another type than Integer is converted to int; a call on a local of another type keeps its parentheses;
   "TypeOf x Is T" becomes "x is T" (Is turns into == before the TypeOf conversion, which looks for it). */
[Collection("Console")]
public class IndexerAndTypeOfTests
{
	[Theory]
	[InlineData("Dim dict As New Dictionary(Of String, Integer)", "dict(\"a\") = 1", "dict[\"a\"] = 1;")]
	[InlineData("Dim s As String = \"abc\"", "Console.WriteLine(s(1))", "Console.WriteLine(s[1]);")]
	[InlineData("Dim f As Func(Of Integer, Integer) = Function(n) n", "Console.WriteLine(f(1))", "Console.WriteLine(f(1));")]
	[InlineData("Dim jag()() As Integer = {New Integer() {1}}", "jag(0)(0) = 9", "jag[0][0] = 9;")] // one index for each rank of the array suffix (_g3569._g3633)
	[InlineData("Dim fs() As Func(Of Integer, Integer) = {Function(n) n}", "Console.WriteLine(fs(0)(5))", "Console.WriteLine(fs[0](5));")] // then a call of the element
	[InlineData("Dim rows As New List(Of String())", "Console.WriteLine(rows(0)(1))", "Console.WriteLine(rows[0][1]);")] // and one for each rank of an indexer's array element
	[InlineData("Dim obj As Object = \"x\"", "Dim b As Boolean = TypeOf obj Is Integer", "bool b = obj is int;")]
	[InlineData("Dim arr() As Integer = {1, 2}\r\n        Dim d As Double = 0.6", "Console.WriteLine(arr(d))", "Console.WriteLine(arr[Convert.ToInt32(d)]);")]
	public void IndexOrTypeTestIsConverted(string declaration, string statement, string expected)
	{
		string vb = "Imports System.Collections.Generic\r\nModule M\r\n    Sub Main()\r\n        " + declaration + "\r\n        " + statement + "\r\n    End Sub\r\nEnd Module\r\n";
		Assert.Contains(expected, Converted(vb));
	}

	[Fact]
	public void LocalInferredFromArrayCreationIsIndexed()
	{
		string vb = "Option Infer On\r\nModule M\r\n    Sub Main()\r\n        Dim words = New String() {\"b\", \"a\"}\r\n        words(1) = words(0) & \"!\"\r\n    End Sub\r\nEnd Module\r\n";
		Assert.Contains("words[1] = words[0] + \"!\";", Converted(vb));
	}

	[Fact]
	public void LocalInferredFromArrayLiteralIsIndexedAndResized()
	{
		string vb = "Option Infer On\r\nModule M\r\n    Sub Main()\r\n        Dim nums = {5, 3, 8, 1}\r\n        ReDim Preserve nums(5)\r\n        nums(5) = nums(0) + nums(3)\r\n    End Sub\r\nEnd Module\r\n";
		string converted = Converted(vb);
		Assert.Contains("Array.Resize(ref nums, 6);", converted);
		Assert.Contains("nums[5] = nums[0] + nums[3];", converted);
	}

	[Fact]
	public void LocalInferredFromArrayReturningCallIsIndexed()
	{
		string vb = "Option Infer On\r\nModule M\r\n    Sub Main()\r\n        Dim parts = \"a,b\".Split(\",\"c)\r\n        Console.WriteLine(parts(1))\r\n    End Sub\r\nEnd Module\r\n";
		Assert.Contains("Console.WriteLine(parts[1]);", Converted(vb));
	}

	[Fact]
	public void DefaultPropertyOfUserTypeIsIndexer()
	{
		string vb = "Namespace N\r\nPublic Class Box\r\n    Default Public ReadOnly Property Item(ByVal i As Integer) As String\r\n        Get\r\n            Return i.ToString()\r\n        End Get\r\n    End Property\r\nEnd Class\r\nEnd Namespace\r\n"
			+ "Module M\r\n    Sub Main()\r\n        Dim b As New N.Box()\r\n        Console.WriteLine(b(1))\r\n    End Sub\r\nEnd Module\r\n";
		Assert.Contains("Console.WriteLine(b[1]);", Converted(vb));
	}

	[Fact]
	public void ResultOfParameterlessArrayFunctionIsIndexed()
	{
		string vb = "Module M\r\n    Function Primes() As Integer()\r\n        Return New Integer() {2, 3, 5}\r\n    End Function\r\n"
			+ "    Sub Main()\r\n        Console.WriteLine(Primes()(2))\r\n    End Sub\r\nEnd Module\r\n";
		Assert.Contains("Console.WriteLine(Primes()[2]);", Converted(vb));
	}

	// as a file run starts: no Option settings of a project converted before
	private static string Converted(string vb)
	{
		GlobalData.Instance.ResetOptions();
		var converter = new CsFormattedCode(vb, false, "t.vb");
		converter.Convert();
		return converter.ConvertedCode;
	}
}
