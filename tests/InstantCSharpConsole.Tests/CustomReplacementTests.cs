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

	[Fact]
	public void FolderWithAnOptionsFileAppliesReplacementsBeforeAndAfterConversion()
	{
		string source = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		Directory.CreateDirectory(source);
		File.WriteAllText(Path.Combine(source, "a.vb"), "Module M\n    Sub Main()\n        Console.WriteLine(\"Hello, World\")\n    End Sub\nEnd Module\n");
		string options = Path.Combine(source, "options.opt");
		File.WriteAllLines(options, new[] { "custom_replacement_1 = Console.WriteLine => Console.Out.WriteLine", "custom_replacement_1_options = after_conversion", "custom_replacement_2 = \"Hello, World\" => \"Howdy\"", "custom_replacement_2_options = include_strings" });
		string target = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

		ConsoleOutput.OfMain(source, target, options);

		Assert.Contains("Console.Out.WriteLine(\"Howdy\");", File.ReadAllText(Path.Combine(target, "a.cs")));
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
