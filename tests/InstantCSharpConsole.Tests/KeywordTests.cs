using System;
using System.Linq;
using System.Reflection;
using Xunit;

/*
Rules the keyword strings of _g3229 must keep for the statement tables and the text searches built from them.
The classes are internal and the build writes no InternalsVisibleTo (GenerateAssemblyInfo is off), so they are read by reflection.
*/
public class KeywordTests
{
	static readonly Assembly Program = typeof(ConsoleCommon).Assembly;

	static string Keyword(string member) => (string)Program.GetType("_g3229").GetField(member, BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);

	// AA.cs BlockStatements: a line equal to the keyword (or "End" + " " + keyword) is the statement of the same name.
	[Theory]
	[InlineData("_g3267", "EndSelect")]
	[InlineData("Copyright_LorriVik_g3266", "EndProperty")]
	[InlineData("Copyright_LorriVik_g3286", "ExitSub")]
	[InlineData("_g3287", "ExitTry")]
	[InlineData("_g3242", "ContinueDo")]
	[InlineData("_g3334", "EndRemoveHandler", true)]
	public void TableKeywordIsTheTextOfItsStatement(string member, string statement, bool afterEnd = false)
	{
		string text = (afterEnd ? Keyword("_g3259") + " " : "") + Keyword(member);
		Assert.Contains(statement, Enum.GetNames(Program.GetType("VBKeywordStatement")));
		Assert.Equal(statement, text.Replace(" ", ""));
	}

	// Callers add the spaces around a keyword themselves (" " + As + " ", Class + " "), so none may carry its own.
	[Fact]
	public void KeywordsCarryNoOuterOrDoubleSpaces()
	{
		var values = Program.GetType("_g3229").GetFields(BindingFlags.Static | BindingFlags.NonPublic).Select(f => (string)f.GetValue(null)).ToList();
		Assert.NotEmpty(values);
		Assert.All(values, v => Assert.True(v == v.Trim() && !v.Contains("  "), v));
	}
}
