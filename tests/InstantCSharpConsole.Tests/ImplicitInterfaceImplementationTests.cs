using System.Linq;
using Xunit;

/* A member whose Implements clause names a member of the same name becomes an implicit C# implementation, which must stay public (abstract ones too),
   with 'new' after the access where it hides an Object method (Equals(object), ToString()), and none where it only overloads one. */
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

	[Theory]
	[InlineData("Public Overloads Function Equals(o As P) As Boolean Implements IEquatable(Of P).Equals", "public bool Equals(P o)")]
	[InlineData("Public Function ToString() As String Implements INamed.ToString", "public new string ToString()")]
	public void ObjectMethodNamesakeIsNewOnlyWhereItHides(string header, string expected)
	{
		string vb = "Public Interface INamed\r\n    Function ToString() As String\r\nEnd Interface\r\n\r\nPublic Class P\r\n    Implements INamed, IEquatable(Of P)\r\n    " + header + "\r\n        Return Nothing\r\n    End Function\r\nEnd Class\r\n";
		var code = new CsFormattedCode(vb, false, "t.vb");
		code.Convert();
		Assert.Contains(expected, code.ConvertedCode.Split('\n').Select(line => line.Trim()));
	}
}
