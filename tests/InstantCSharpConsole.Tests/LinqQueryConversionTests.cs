using System.IO;
using System.Linq;
using Xunit;

[Collection("Console")] // a whole conversion uses the converter's shared state: it runs alone
public class LinqQueryStartTests
{
	// "From" followed by a range variable starts a query (its "=" compares); followed by an operator it is a plain name
	[Theory]
	[InlineData("Dim arr = {1, 2}", "Dim q = From v In arr Where v = 2 Select v", "from v in arr where v == 2 select v")]
	[InlineData("Dim From As Integer = 1", "Dim q = From + 1", "From + 1")]
	public void FromStartsAQueryOnlyBeforeARangeVariable(string declaration, string statement, string expected)
	{
		// custom replacements other tests loaded must not touch this code
		string path = Path.GetTempFileName();
		File.WriteAllLines(path, Enumerable.Range(1, _g2637.Copyright_LorriVik_g2681.Count).Select(n => "custom_replacement_" + n + "_options = disabled"));
		OptionsStore.Load(path);
		File.Delete(path);
		string vb = "Module M\r\n    Sub Main()\r\n        " + declaration + "\r\n        " + statement + "\r\n    End Sub\r\nEnd Module\r\n";
		CsFormattedCode code = new CsFormattedCode(vb, false, "t.vb");
		code.Convert();
		Assert.Contains(expected, code.ConvertedCode);
	}
}
