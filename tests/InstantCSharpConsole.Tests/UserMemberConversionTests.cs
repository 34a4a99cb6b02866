using System.Reflection;
using Xunit;

// a VB member read without parentheses becomes a LINQ call ("q.Count" -> "q.Count()") unless a user type declares
// a member of that name or the member is the target of an assignment
[Collection("Options")]
public class UserMemberBeatsLinqNameTests
{
	private const string Counter = "Public Class Counter\r\n    Public Property Count As Integer\r\nEnd Class\r\n";

	// no custom replacements or other options left by other tests
	public UserMemberBeatsLinqNameTests() => ((System.Collections.IDictionary)typeof(OptionsStore).GetField("values", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();

	[Theory]
	[InlineData(Counter, "c.Count = 7", "c.Count = 7;")]
	[InlineData(Counter, "n = c.Count", "n = c.Count;")]
	[InlineData("", "n = q.Count", "n = q.Count();")]
	[InlineData("", "q.First = 7", "q.First = 7;")]
	public void LinqCallFormOnlyForNonUserNonAssignedMembers(string types, string statement, string expected)
	{
		string vb = types + "Module M\r\n    Sub S(c As Counter, q As Object, n As Integer)\r\n        " + statement + "\r\n    End Sub\r\nEnd Module\r\n";
		CsFormattedCode code = new CsFormattedCode(vb, false, "t.vb");
		code.Convert();
		Assert.Contains(expected, code.ConvertedCode);
	}
}
