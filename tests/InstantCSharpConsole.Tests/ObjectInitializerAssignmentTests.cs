using Xunit;

/* Rule: the '=' of an object initializer member ("New T With {.W = 2}") stays an assignment in C# ("new T {W = 2}"),
   while an '=' inside the member's value, in an element of a From list, or in an If condition, still becomes the comparison "==".
   Inside a With block an initializer's members stay its own: only a '.' outside the initializer takes the block's target. */
[Collection("Console")]
public class ObjectInitializerAssignmentTests
{
	[Theory]
	[InlineData("list.Add(New Rect With {.W = 2, .Flag = x = 0})", "list.Add(new Rect {W = 2, Flag = x == 0});")]
	[InlineData("Dim a = New With {.Name = \"n\", Key .Id = 3}", "var a = new {Name = \"n\", Id = 3};")]
	[InlineData("Dim flags As New List(Of Boolean) From {x = 1, x = 2}", "new List<bool>() {x == 1, x == 2};")]
	[InlineData("If x = 0 Then list.Clear()", "if (x == 0)")]
	public void InitializerMemberEqualsStaysAssignment(string statement, string expected)
	{
		string vb = "Module M\r\n    Sub Main()\r\n        Dim x As Integer = 0\r\n        Dim list As New List(Of Rect)\r\n        " + statement + "\r\n    End Sub\r\nEnd Module\r\n";
		CsFormattedCode code = new CsFormattedCode(vb, false, "t.vb");
		code.Convert();
		Assert.Contains(expected, code.ConvertedCode);
	}

	[Theory]
	[InlineData("list.Add(New Rect With {.W = 2, .Flag = x = 0})", "list.Add(new Rect {W = 2, Flag = x == 0});")]
	[InlineData("Dim a = New With {.Name = \"n\", Key .Id = 3}", "var a = new {Name = \"n\", Id = 3};")]
	[InlineData("Console.WriteLine(Equals(New Rect With {.W = 2}, .Flag))", "Console.WriteLine(Equals(new Rect {W = 2}, r.Flag));")]
	public void InitializerInsideWithBlockKeepsItsMembers(string statement, string expected)
	{
		string vb = "Module M\r\n    Sub Main()\r\n        Dim x As Integer = 0\r\n        Dim r As New Rect()\r\n        Dim list As New List(Of Rect)\r\n        With r\r\n            " + statement + "\r\n        End With\r\n    End Sub\r\nEnd Module\r\n";
		CsFormattedCode code = new CsFormattedCode(vb, false, "t.vb");
		code.Convert();
		Assert.Contains(expected, code.ConvertedCode);
	}
}
