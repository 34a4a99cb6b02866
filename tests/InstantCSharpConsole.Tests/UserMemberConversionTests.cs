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

	// a library type's own property of a LINQ method's name is kept (a List field's Count), also where no project's rule sets
	// are read (a file run; a project run of another test may have left them); an array has none, so it takes the LINQ call
	[Theory]
	[InlineData("items", "n = items.Count;")]
	[InlineData("words", "n = words.Count();")]
	public void AFieldsOwnCountIsNoLinqCall(string field, string expected)
	{
		string vb = "Class Bag\r\n    Private items As New List(Of String)\r\n    Private words As String() = {\"a\"}\r\n    Sub S(n As Integer)\r\n        n = " + field + ".Count\r\n    End Sub\r\nEnd Class\r\n";
		var loaded = PrimaryRuleSets.All;
		PrimaryRuleSets.All = new System.Collections.Generic.List<InstantCSharpConsole.CSharpCodeSet>();
		try
		{
			CsFormattedCode code = new CsFormattedCode(vb, false, "t.vb");
			code.Convert();
			Assert.Contains(expected, code.ConvertedCode);
		}
		finally
		{
			PrimaryRuleSets.All = loaded;
		}
	}
}

// a derived type's references to the methods, properties and fields of its user base type convert as the base type's own
// do (the symbol pass for user base class members copies them for it); one typed by a type parameter of the base takes
// the type argument of the Inherits line
[Collection("Options")]
public class InheritedMemberTests
{
	[Theory]
	[InlineData("    Public Sub Bump()\r\n    End Sub\r\n", "Integer", "bump", "        Bump();")]
	[InlineData("    Public Count As Integer\r\n", "Integer", "count = 1", "        Count = 1;")]
	[InlineData("    Public Function GetAll() As T\r\n        Return Nothing\r\n    End Function\r\n", "String()", "Dim s = GetAll(1)", "GetAll()[1];")]
	[InlineData("    Public Data As T\r\n", "List(Of String)", "Dim s = Data(1)", "Data[1];")]
	[InlineData("    Public Sub Put(v As T)\r\n    End Sub\r\n", "Integer", "Put(Color.Red)", "Put((int)Color.Red);")]
	public void BaseMembersConvertInTheDerivedType(string baseMember, string typeArgument, string statement, string expected)
	{
		string vb = "Enum Color\r\n    Red\r\nEnd Enum\r\nClass B(Of T)\r\n" + baseMember + "End Class\r\nClass D\r\n    Inherits B(Of " + typeArgument + ")\r\n    Sub Run()\r\n        " + statement + "\r\n    End Sub\r\nEnd Class\r\n";
		CsFormattedCode code = new CsFormattedCode(vb, false, "t.vb");
		code.Convert();
		Assert.Contains(expected, code.ConvertedCode);
	}
}
