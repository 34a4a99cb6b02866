using System.IO;
using Xunit;

// The custom replacements and the snippet imports come from the options file (_g2637).
[Collection("Options")]
public class CustomReplacementTests : System.IDisposable
{
	public void Dispose() => ConsoleOutput.ClearOptions();

	private static void LoadOptions(params string[] lines)
	{
		string path = Path.GetTempFileName();
		File.WriteAllLines(path, lines);
		OptionsStore.Load(path);
		File.Delete(path);
	}

	[Fact]
	public void ReplacementsAreReadInOrderUpToTheFirstMissingNumber()
	{
		LoadOptions("custom_replacement_1 = Foo => Bar", "custom_replacement_2 = a=>b => c", "custom_replacement_4 = X => Y");

		var replacements = _g2637.Copyright_LorriVik_g2681;

		Assert.Equal(2, replacements.Count);
		Assert.Equal(("Foo", "Bar"), (replacements[0].Copyright_LorriVik_g361, replacements[0]._g362));
		Assert.Equal(("a", "b => c"), (replacements[1].Copyright_LorriVik_g361, replacements[1]._g362));
	}

	[Theory]
	[InlineData("", true, false, false)]
	[InlineData("after_conversion, regex", true, true, true)]
	[InlineData("Disabled", false, false, false)]
	public void OptionWordsSetTheReplacementFlags(string options, bool enabled, bool afterConversion, bool regex)
	{
		LoadOptions("custom_replacement_1 = Foo => Bar", "custom_replacement_1_options = " + options);

		_g360 replacement = _g2637.Copyright_LorriVik_g2681[0];

		Assert.Equal((enabled, afterConversion, regex, false), (replacement._g363, replacement._g364, replacement._g369, replacement._g365));
	}

	[Theory]
	[InlineData("system.windows.forms", true)]
	[InlineData("System.Windows", false)]
	public void SnippetImportsMatchWholeNamespacesInAnyCase(string name, bool imported)
	{
		LoadOptions("snippet_imports = System, System.Windows.Forms");

		Assert.Equal(imported, _g2637._g2717(name));
	}
}
