using System.Text.RegularExpressions;
using Xunit;

/* An auto-property initializer that uses an instance member moves to InitializeInstanceData once, whether the member is declared before or after the property; so does a field initializer using an earlier instance field. */
[Collection("Console")]
public class InstanceInitializerTests
{
	private const string Twice = "    Function Twice(v As Integer) As Integer\r\n        Return v * 2\r\n    End Function\r\n";
	private const string Property = "    Public Property P As Integer = Twice(a)\r\n";

	[Theory]
	[InlineData("After", Property + Twice)]
	[InlineData("Before", Twice + Property)]
	public void AutoPropertyInitializerUsingAMemberMovesOnce(string type, string members)
	{
		var code = new CsFormattedCode("Public Class " + type + "\r\n    Private a As Integer = 5\r\n" + members + "End Class\r\n", false, "t.vb");
		code.Convert();
		Assert.Single(Regex.Matches(code.ConvertedCode, @"P = Twice\(a\);"));
		Assert.Contains("public int P {get; set;}", code.ConvertedCode);
	}

	// a field initializer using an instance field declared before it moves too: C# allows none there
	[Fact]
	public void FieldInitializerUsingAnEarlierFieldMoves()
	{
		var code = new CsFormattedCode("Public Class F\r\n    Private a As Integer = 1\r\n    Private b As Integer = a + 1\r\nEnd Class\r\n", false, "t.vb");
		code.Convert();
		Assert.Contains("b = a + 1;", code.ConvertedCode);
		Assert.Contains("private int b;", code.ConvertedCode);
	}
}
