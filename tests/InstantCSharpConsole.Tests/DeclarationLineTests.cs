using Xunit;

public class DeclarationLineTests
{
	[Theory]
	[InlineData("Attribute VB_Name = \"Module1\"", true)]
	[InlineData("  attribute VB_Exposed = False", true)]
	[InlineData("<Attribute(VB_Name)> Sub A()", false)]
	public void PrePassDropsVb6AttributeLines(string line, bool dropped)
	{
		_g2378._g2380(line, null, 0, out bool handled);
		Assert.Equal(dropped, handled);
	}

	[Theory]
	[InlineData(" : ", true)]
	[InlineData("a = 1 : b = 2", false)]
	[InlineData("", false)]
	public void PrePassDropsSeparatorOnlyLines(string line, bool dropped)
	{
		_g2378.Copyright_LorriVik_g2381(line, null, 0, out bool handled);
		Assert.Equal(dropped, handled);
	}

	[Theory]
	[InlineData("Shared x As Integer = \"a=b\"", "x")]
	[InlineData("Shared arr(5) As Integer", "arr")]
	[InlineData("Shared y = Make()", "y")]
	public void VariableNameSkipsBoundsAndStrings(string line, string name)
	{
		Assert.Equal(name, VBMethodVariableGroup.GetVar(line));
	}

	[Fact]
	public void InitializerIsTakenAfterTheFirstEqualsOutsideStrings()
	{
		Assert.Equal("\"a=b\"", VBMethodVariableGroup.GetDimVarDeclaration("Shared s As String = \"a=b\"", out bool varDecl));
		Assert.False(varDecl);
	}

	[Theory]
	[InlineData("MyBase.Load", "Load")]
	[InlineData("base.init", "Init")]
	[InlineData("Me.Load", "None")]
	public void BaseMethodIsReadOnlyFromBaseQualifier(string arg, string kind)
	{
		Assert.Equal(kind, BaseMethodLookup.FromArgument(arg).ToString());
	}
}
