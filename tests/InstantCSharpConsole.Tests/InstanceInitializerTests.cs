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

// VB's hidden field '_Name' of an auto-implemented property is the property, whatever its initializer ('= value', 'As New');
// assigned outside a constructor, a ReadOnly one's gets the note as one without an initializer does
[Collection("Console")]
public class AutoPropertyBackingFieldTests
{
	[Theory]
	[InlineData("Property Label As String = \"c\"", "_Label = s", @"this\.Label = s;")]
	[InlineData("Property Items As New List(Of String)", "_Items.Add(s)", @"this\.Items\.Add\(s\);")]
	[InlineData("ReadOnly Property Size As Integer = 3", "_Size = 5", @"outside of constructors:\s+this\.Size = 5;")]
	public void HiddenFieldIsTheProperty(string property, string statement, string expected)
	{
		var code = new CsFormattedCode("Public Class C\r\n    Public " + property + "\r\n    Sub S(s As String)\r\n        " + statement + "\r\n    End Sub\r\nEnd Class\r\n", false, "t.vb");
		code.Convert();
		Assert.Matches(expected, code.ConvertedCode);
	}
}

// the constructor of a type, named as the type, is none of the members an initializer naming the type (List(Of Node)) uses
[Collection("Console")]
public class InitializerNamingTheTypeTests
{
	[Theory]
	[InlineData("ReadOnly Property Children As New List(Of Node)", "public List<Node> Children {get;} = new List<Node>();")]
	[InlineData("Property Tags As New List(Of Node)", "public List<Node> Tags {get; set;} = new List<Node>();")]
	[InlineData("Kids As New List(Of Node)", "public List<Node> Kids = new List<Node>();")]
	public void InitializerStays(string member, string expected)
	{
		var code = new CsFormattedCode("Public Class Node\r\n    Public " + member + "\r\n    Public Sub New(n As Integer)\r\n    End Sub\r\nEnd Class\r\n", false, "t.vb");
		code.Convert();
		Assert.Contains(expected, code.ConvertedCode);
	}
}
