using Xunit;

public class StatementConversionTests
{
	[Theory]
	[InlineData("b = x is (Foo)", 9, "b = x is Foo")]
	[InlineData("b = s == (\"a)\")", 9, "b = s == \"a)\"")]
	[InlineData("b = x is List(Of T)", 13, "b = x is List(Of T)")]
	[InlineData("b = x is a[0](Foo)", 13, "b = x is a[0](Foo)")]
	public void RedundantParenthesesGoOnlyWhenTheyGroup(string line, int openIndex, string expected)
	{
		RedundantParentheses.Remove(ref line, openIndex);
		Assert.Equal(expected, line);
	}

	[Theory]
	[InlineData("System.EventHandler`1", "System.EventHandler")]
	[InlineData("Outer`1/Inner+Deeper`12", "Outer.Inner.Deeper")]
	public void AssemblyTypeNamesTakeCSharpForm(string typeName, string expected)
	{
		Assert.Equal(expected, CodeParser.SimplifyTypeName(typeName));
	}
}

/* VB's Not binds more loosely than a comparison: Not n = 0 is !(n == 0) (Do Until's condition too); an Integer operand alone keeps '~'; an And after it is not taken in. */
[Collection("Console")]
public class NotAroundComparisonTests
{
	[Theory]
	[InlineData("If Not n = 1 Then n = 0", "if (!(n == 1))")]
	[InlineData("Do Until n = 0\r\n            n -= 1\r\n        Loop", "while ( !(n == 0))")]
	[InlineData("n = Not n", "n = ~ n;")]
	[InlineData("Console.WriteLine(Not n And 3)", "Console.WriteLine(~ n & 3);")]
	public void NotOfAComparisonIsBoolean(string statement, string expected)
	{
		CsFormattedCode code = new CsFormattedCode("Module M\r\n    Sub T(n As Integer)\r\n        " + statement + "\r\n    End Sub\r\nEnd Module\r\n", false, "t.vb");
		code.Convert();
		Assert.Contains(expected, code.ConvertedCode);
	}
}

/* A member through its qualifier has its declared type (a value of a user enum, a field or property of a user type): Not of it is
   bitwise ('~'), and '\' of a Long field stays a Long division. */
[Collection("Console")]
public class MemberThroughQualifierTypeTests
{
	[Theory]
	[InlineData("p = p And Not Perm.Write", "p &= ~ Perm.Write;")]
	[InlineData("p = p And Perm.Write Or Perm.Read", "p = p & Perm.Write | Perm.Read;")]
	[InlineData("Console.WriteLine(Not f.Mask)", "Console.WriteLine(~ f.Mask);")]
	[InlineData("Console.WriteLine(Not f.Access)", "Console.WriteLine(~ f.Access);")]
	[InlineData("Console.WriteLine(f.Cents \\ 2)", "Console.WriteLine(f.Cents / 2);")]
	public void MemberOperandHasItsDeclaredType(string statement, string expected)
	{
		CsFormattedCode code = new CsFormattedCode("Enum Perm\r\n    Read = 1\r\n    Write = 2\r\nEnd Enum\r\nClass Flags\r\n    Public Mask As Integer\r\n    Public Cents As Long\r\n    Public Property Access As Perm\r\nEnd Class\r\nModule M\r\n    Sub T(p As Perm, f As Flags)\r\n        " + statement + "\r\n    End Sub\r\nEnd Module\r\n", false, "t.vb");
		code.Convert();
		Assert.Contains(expected, code.ConvertedCode);
	}
}

/* A comparison before or after a logical operator compares its own operands only (Option Strict Off): the value compared is not the rest of the line, nor all before it; And, already '&', is no text join; a property's '=' in a condition compares; a Char compared with a one-character String compares with a char. */
[Collection("Console")]
public class ComparisonBeforeLogicalOperatorTests
{
	[Theory]
	[InlineData("If n = 3 Or done Then n = 0", "if (n == 3 || done)")]
	[InlineData("If s = \"x\" AndAlso done Then n = 0", "if (s == \"x\" && done)")]
	[InlineData("Console.WriteLine(done OrElse s.Length = n)", "Console.WriteLine(done || s.Length == n);")]
	[InlineData("Console.WriteLine(n = 1 And n = n)", "Console.WriteLine(n == 1 & n == n);")]
	[InlineData("If b.Size = 1 AndAlso done Then n = 0", "if (b.Size == 1 && done)")]
	[InlineData("Console.WriteLine(s >= \"a\" And s <= \"c\")", "Console.WriteLine(string.CompareOrdinal(s, \"a\") >= 0 & string.CompareOrdinal(s, \"c\") <= 0);")]
	[InlineData("Console.WriteLine(done AndAlso ch >= \"a\"c AndAlso ch <= \"m\"c)", "Console.WriteLine(done && ch >= 'a' && ch <= 'm');")]
	[InlineData("Console.WriteLine(done AndAlso ch >= \"a\" AndAlso ch <= \"m\")", "Console.WriteLine(done && ch >= 'a' && ch <= 'm');")]
	public void ComparisonStopsAtTheLogicalOperator(string statement, string expected)
	{
		string folder = System.IO.Directory.CreateTempSubdirectory().FullName;
		System.IO.File.WriteAllText(System.IO.Path.Combine(folder, "t.vb"), "Class B\r\n    Public Property Size As Integer\r\nEnd Class\r\nModule M\r\n    Sub T(n As Integer, s As String, done As Boolean, b As B, ch As Char)\r\n        " + statement + "\r\n    End Sub\r\nEnd Module\r\n");
		ConsoleOutput.Of(() => ConsoleConverter.Run(new[] { System.IO.Path.Combine(folder, "t.vb"), System.IO.Path.Combine(folder, "t.cs") }, false));
		Assert.Contains(expected, System.IO.File.ReadAllText(System.IO.Path.Combine(folder, "t.cs")));
	}
}

/* A comparison with "" is string.IsNullOrEmpty only when "" is the whole value compared: s = "" & x compares s with the joined text. */
[Collection("Console")]
public class EmptyStringComparisonTests
{
	[Theory]
	[InlineData("Console.WriteLine(s = \"\")", "Console.WriteLine(string.IsNullOrEmpty(s));")]
	[InlineData("Console.WriteLine(s = \"\" & \" \" & n)", "Console.WriteLine(s == \"\" + \" \" + n);")]
	[InlineData("If s <> \"\" & \"a\" Then n = 0", "if (s != \"\" + \"a\")")]
	public void EmptyStringIsTheWholeValueCompared(string statement, string expected)
	{
		CsFormattedCode code = new CsFormattedCode("Module M\r\n    Sub T(n As Integer, s As String)\r\n        " + statement + "\r\n    End Sub\r\nEnd Module\r\n", false, "t.vb");
		code.Convert();
		Assert.Contains(expected, code.ConvertedCode);
	}
}

/* A statement after ':' on a Case line is the first statement of that case, after a Case Is condition with '<' too, and a Select of plain values stays a switch. */
[Collection("Console")]
public class CaseLineColonTests
{
	[Theory]
	[InlineData("Case Is < 50 : n = 1\r\n            Case Else : n = 2", "if (n < 50)\n        {\n        n = 1;")]
	[InlineData("Case 1 : n = 3\r\n            Case Is < 0 : n = 4 : n = 5", "else if (n < 0)\n        {\n        n = 4;\n        n = 5;")]
	[InlineData("Case 1 : n = 3\r\n            Case 2 : n = 4", "case 1:")]
	public void StatementAfterTheColonStartsTheCase(string cases, string expected)
	{
		CsFormattedCode code = new CsFormattedCode("Module M\r\n    Sub T(n As Integer)\r\n        Select Case n\r\n            " + cases + "\r\n        End Select\r\n    End Sub\r\nEnd Module\r\n", false, "t.vb");
		code.Convert();
		Assert.Contains(expected, code.ConvertedCode);
	}
}

/* The target of a With block: the temporary takes the type of the element a collection's index gives, a Structure held by a
   variable (an array element) is changed in place rather than through a copy, a function's Structure result is still held once,
   and a New with an initializer gets no '()' after it. */
[Collection("Console")]
public class WithBlockTargetTests
{
	[Theory]
	[InlineData("d(\"a\")", "Shape tempVar = d[\"a\"];")]
	[InlineData("pts(0)", "Console.WriteLine(pts[0].X);")]
	[InlineData("MakePt()", "Pt tempVar = MakePt();")]
	[InlineData("New Shape With {.Name = \"b\"}", "Shape tempVar = new Shape {Name = \"b\"};")]
	public void WithBlockTarget(string target, string expected)
	{
		string vb = "Public Class Shape\r\n    Public Name As String\r\n    Public X As Integer\r\nEnd Class\r\nPublic Structure Pt\r\n    Public Name As String\r\n    Public X As Integer\r\nEnd Structure\r\n"
			+ "Module M\r\n    Function MakePt() As Pt\r\n        Return New Pt()\r\n    End Function\r\n    Sub Main()\r\n        Dim d As New Dictionary(Of String, Shape)\r\n        Dim pts(1) As Pt\r\n"
			+ "        With " + target + "\r\n            Console.WriteLine(.X)\r\n            Console.WriteLine(.Name)\r\n        End With\r\n    End Sub\r\nEnd Module\r\n";
		CsFormattedCode code = new CsFormattedCode(vb, false, "t.vb");
		code.Convert();
		Assert.Contains(expected, code.ConvertedCode);
	}
}
