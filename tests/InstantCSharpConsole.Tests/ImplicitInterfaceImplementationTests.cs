using Xunit;

/* A member whose Implements clause names a member of the same name becomes an implicit C# implementation, which must stay public (abstract ones too). */
[Collection("Console")]
public class ImplicitInterfaceImplementationTests
{
	[Theory]
	[InlineData("    Public MustOverride Function Area() As Double Implements IShape.Area\r\n", "public abstract double Area();")]
	[InlineData("    Function Area() As Double Implements IShape.Area\r\n        Return 1\r\n    End Function\r\n", "public double Area()")]
	public void ImplicitImplementationKeepsPublicAccess(string member, string expected)
	{
		string vb = "Public Interface IShape\r\n    Function Area() As Double\r\nEnd Interface\r\n\r\nPublic MustInherit Class Shape\r\n    Implements IShape\r\n" + member + "End Class\r\n";
		var code = new CsFormattedCode(vb, false, "t.vb");
		code.Convert();
		Assert.Contains(expected, code.ConvertedCode);
	}
}
