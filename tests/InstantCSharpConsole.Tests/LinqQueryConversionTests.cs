using System.IO;
using System.Linq;
using Xunit;

[Collection("Console")] // a whole conversion uses the converter's shared state: it runs alone
public class LinqQueryStartTests
{
	// "From" followed by a range variable starts a query (its "=" compares); followed by an operator it is a plain name;
	// a query's clause on the next line joins it, the line after a collection initializer's From stays a statement
	[Theory]
	[InlineData("Dim arr = {1, 2}", "Dim q = From v In arr Where v = 2 Select v", "from v in arr")]
	[InlineData("Dim From As Integer = 1", "Dim q = From + 1", "From + 1")]
	[InlineData("Dim arr = {1, 2}", "Dim q = From v In arr\r\n            Where v = 2", "where v == 2")]
	[InlineData("Dim Count As Integer", "Dim q As New List(Of Integer) From {1, 2}\r\n        Count = 5", "{1, 2};")]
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

	// an Aggregate's Into items are calls on its query: inside a query a let for each, alone one call or an anonymous object
	[Theory]
	[InlineData("Dim q = From w In words Aggregate ch In w Into n = Count(), k = Max(ch)", "let k = (")]
	[InlineData("Dim b = Aggregate ch In words Into n = Count(), k = Max(ch)", "b = new {n = (")]
	[InlineData("Dim e = Aggregate ch In words Into n = Count()", "e = (")]
	public void AggregateIntoItemsAreCallsOnItsQuery(string statement, string expected)
	{
		FromStartsAQueryOnlyBeforeARangeVariable("Dim words = {\"ab\", \"cde\"}", statement, expected);
	}

	// a Group By key that is a property named Group stays the key's name after Order By, after Select and in a Select's items;
	// "Group ... By ... Into g = Group" stays the group clause
	[Theory]
	[InlineData("Dim q = From i In items Group i By i.Group Into g = Group Order By Group Select Group", "orderby Group")]
	[InlineData("Dim q = From i In items Group i By i.Group Into g = Group Select Group, Count = g.Count()", "select new { Group, Count = g.Count() };")]
	[InlineData("Dim q = From i In items Group By i.Group Into Count() Order By Group Select Group, Count", "select new { Group, Count };")]
	public void GroupKeyNamedGroupIsNotTheGroupKeyword(string statement, string expected)
	{
		FromStartsAQueryOnlyBeforeARangeVariable("Dim items As New List(Of Contact)", statement, expected);
	}
}

// the options file lays out a query (_g4309._g4352 in the final pass): by default each clause on a line of its own one level in,
// not broken with break_linq_queries_on_keywords = false, from its own line with start_linq_queries_on_new_line = true
[Collection("Options")]
public class LinqQueryLayoutTests : System.IDisposable
{
	public void Dispose() => ConsoleOutput.ClearOptions();

	[Theory]
	[InlineData("", "var big = from sh in shapes|\twhere sh.Length > 6|\torderby sh|\tselect sh;")]
	[InlineData("break_linq_queries_on_keywords = false", "var big = from sh in shapes where sh.Length > 6 orderby sh select sh;")]
	[InlineData("start_linq_queries_on_new_line = true", "var big =|\tfrom sh in shapes|\twhere sh.Length > 6|\torderby sh|\tselect sh;")]
	public void OptionsFileLaysOutAQueryOverLines(string option, string expected)
	{
		string source = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		Directory.CreateDirectory(source);
		File.WriteAllText(Path.Combine(source, "a.vb"), "Module M\n    Sub Main()\n        Dim shapes = {\"square\", \"triangle\", \"rectangle\"}\n        Dim big = From sh In shapes Where sh.Length > 6 Order By sh Select sh\n        Console.WriteLine(String.Join(\",\", big))\n    End Sub\nEnd Module\n");
		string options = Path.Combine(source, "options.opt");
		File.WriteAllLines(options, new[] { option });
		string target = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

		ConsoleOutput.OfMain(source, target, options);

		Assert.Contains("        " + expected.Replace("|", "\n        "), File.ReadAllText(Path.Combine(target, "a.cs")).Replace("\r\n", "\n"));
	}
}
