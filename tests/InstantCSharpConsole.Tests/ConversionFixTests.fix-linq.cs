using Xunit;

public class LinqQueryStartTests
{
	// "From" followed by a range variable starts a query; followed by an operator it is a plain name
	[Theory]
	[InlineData("Dim arr = {1, 2}", "Dim q = From v In arr Select v", "from v in arr select v")]
	[InlineData("Dim From As Integer = 1", "Dim q = From + 1", "From + 1")]
	public void FromStartsAQueryOnlyBeforeARangeVariable(string declaration, string statement, string expected)
	{
		string vb = "Module M\r\n    Sub Main()\r\n        " + declaration + "\r\n        " + statement + "\r\n    End Sub\r\nEnd Module\r\n";
		CsFormattedCode code = new CsFormattedCode(vb, false, "t.vb");
		code.Convert();
		Assert.Contains(expected, code.ConvertedCode);
	}
}
