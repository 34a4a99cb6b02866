using Xunit;

/* Declarations converted through the whole main pass: a jagged array created with its size (Dim with bounds, New with bounds), an
   Imports alias of a generic type. */
[Collection("Console")]
public class DeclarationConversionTests
{
	[Theory]
	[InlineData("Dim jag(1)() As Integer", "int[][] jag = new int[2][];")]
	[InlineData("Dim jag = New Integer(2)() {}", "var jag = new int[3][];")]
	public void JaggedArrayIsCreatedWithItsSize(string declaration, string expected)
	{
		Assert.Contains(expected, Converted("Module M\r\n    Sub Main()\r\n        " + declaration + "\r\n        Console.WriteLine(jag.Length)\r\n    End Sub\r\nEnd Module\r\n"));
	}

	[Fact]
	public void GenericImportsAliasTakesCSharpTypeArguments()
	{
		Assert.Contains("using IntList = System.Collections.Generic.List<int>;", Converted("Imports IntList = System.Collections.Generic.List(Of Integer)\r\nModule M\r\n    Sub Main()\r\n    End Sub\r\nEnd Module\r\n"));
	}

	private static string Converted(string vb)
	{
		GlobalData.Instance.ResetOptions();
		var converter = new CsFormattedCode(vb, false, "t.vb");
		converter.Convert();
		return converter.ConvertedCode;
	}
}
