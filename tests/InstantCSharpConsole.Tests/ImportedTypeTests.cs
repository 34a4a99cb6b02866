using System.Collections.Generic;
using Xunit;

/* Rules of GotSystemAttribute: the fixes later lines get after "Imports Ns.Type" became "using static Ns.Type". */
public class ImportedTypeTests
{
	private static GotSystemAttribute Module(string className) =>
		new GotSystemAttribute("Tools", "", className, new List<string> { "Twice" }, "App", false);

	[Theory]
	[InlineData("y = Twice(x)", true, "y = App.Tools.Twice(x)")]         // an extension method called plainly is qualified
	[InlineData("y = x.Twice()", true, "y = x.Twice()")]                 // called as an extension: left alone
	[InlineData("y = \"Twice(\" + Twice", true, "y = \"Twice(\" + Twice")] // no call outside the literal
	[InlineData("y = Twice(x)", false, "y = Twice(x)")]                  // only in statements
	public void ExtensionCallsAreQualified(string line, bool isStatement, string expected)
	{
		Module("App.Tools").FixText(ref line, isStatement);
		Assert.Equal(expected, line);
	}

	[Theory]
	[InlineData("App.Tools", "z = App.Tools.Twice(1)", "z = App.Tools.Twice(1)")]              // the imported name is the full name
	[InlineData("Root.App.Tools", "z = App.Tools.Twice(1)", "z = Root.App.Tools.Twice(1)")]    // a partial name is completed
	public void ImportedNameIsCompleted(string className, string line, string expected)
	{
		GotSystemAttribute statement = Module(className);
		statement.FixSlashesAndArgs(ref line);
		Assert.Equal(expected, line);
	}
}
