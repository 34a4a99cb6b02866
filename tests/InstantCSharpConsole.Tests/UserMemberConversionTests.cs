using System.Diagnostics;
using System.IO;
using System.Reflection;
using Xunit;

// a VB member read without parentheses becomes a LINQ call ("q.Count" -> "q.Count()") unless a user type declares
// a member (property or field) of that name or the member is the target of an assignment
[Collection("Options")]
public class UserMemberBeatsLinqNameTests
{
	private const string Counter = "Public Class Counter\r\n    Public Property Count As Integer\r\nEnd Class\r\n";
	private const string CounterField = "Public Class Counter\r\n    Public Count As Integer\r\nEnd Class\r\n";

	// no custom replacements or other options, and no user types, left by other tests (a file run starts with no symbols)
	public UserMemberBeatsLinqNameTests()
	{
		((System.Collections.IDictionary)typeof(OptionsStore).GetField("values", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
		_g4564._g3835._g53();
	}

	[Theory]
	[InlineData(Counter, "c.Count = 7", "c.Count = 7;")]
	[InlineData(Counter, "n = c.Count", "n = c.Count;")]
	[InlineData(CounterField, "n = c.Count", "n = c.Count;")]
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
	// are read (a file run; a project run of another test may have left them), a List of a generic type's too; an array has none,
	// so it takes the LINQ call
	[Theory]
	[InlineData("items", "n = items.Count;")]
	[InlineData("funcs", "n = funcs.Count;")]
	[InlineData("words", "n = words.Count();")]
	public void AFieldsOwnCountIsNoLinqCall(string field, string expected)
	{
		string vb = "Class Bag\r\n    Private items As New List(Of String)\r\n    Private funcs As New List(Of Func(Of Integer, Integer))\r\n    Private words As String() = {\"a\"}\r\n    Sub S(n As Integer)\r\n        n = " + field + ".Count\r\n    End Sub\r\nEnd Class\r\n";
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

	// a LINQ name that is an element of a local's tuple type is that element: the type a function declares, a literal's, or the one written
	[Theory]
	[InlineData("Dim t = MinMax()")]
	[InlineData("Dim t = (Min:=1, Max:=2)")]
	[InlineData("Dim t As (Min As Integer, Max As Integer) = (1, 2)")]
	public void TupleElementIsNoLinqCall(string declaration)
	{
		string vb = "Option Infer On\r\nModule M\r\n    Function MinMax() As (Min As Integer, Max As Integer)\r\n        Return (1, 2)\r\n    End Function\r\n    Sub S()\r\n        " + declaration + "\r\n        Console.WriteLine(t.Min + t.Max)\r\n    End Sub\r\nEnd Module\r\n";
		CsFormattedCode code = new CsFormattedCode(vb, false, "t.vb");
		code.Convert();
		Assert.Contains("Console.WriteLine(t.Min + t.Max);", code.ConvertedCode);
	}

	// a LINQ name is a member where the qualifier has one of that name: a range variable a query's Group By ... Into or Select
	// names (through For Each), an anonymous type's member, a tuple element reached through a list or another class's function,
	// a library enum's value; the query itself still takes the LINQ call
	[Theory]
	[InlineData("Dim q = From w In words Group By First = w(0) Into Count()\r\n        For Each g In q\r\n            Console.WriteLine(g.Count)\r\n        Next", "Console.WriteLine(g.Count);")]
	[InlineData("Dim q = From w In words Select Count = w.Length, Max = 1\r\n        For Each g In q\r\n            Console.WriteLine(g.Count)\r\n        Next", "Console.WriteLine(g.Count);")]
	[InlineData("Dim g = New With {.Count = 3}\r\n        Console.WriteLine(g.Count)", "Console.WriteLine(g.Count);")]
	[InlineData("Dim pairs As New List(Of (Word As String, Count As Integer))\r\n        For Each g In pairs\r\n            Console.WriteLine(g.Count)\r\n        Next", "Console.WriteLine(g.Count);")]
	[InlineData("Dim g = Stats.Range()\r\n        Console.WriteLine(g.Count)", "Console.WriteLine(g.Count);")]
	[InlineData("Console.WriteLine(NumberStyles.Any)", "Console.WriteLine(NumberStyles.Any);")]
	[InlineData("Dim q = From w In words Group By First = w(0) Into Count()\r\n        Console.WriteLine(q.Count)", "Console.WriteLine(q.Count());")]
	public void MemberOfALinqNameIsNoLinqCall(string statements, string expected)
	{
		string vb = "Option Infer On\r\nImports System.Globalization\r\nPublic Class Stats\r\n    Public Shared Function Range() As (Min As Integer, Count As Integer)\r\n        Return (1, 2)\r\n    End Function\r\nEnd Class\r\nModule M\r\n    Sub S(words As String())\r\n        " + statements + "\r\n    End Sub\r\nEnd Module\r\n";
		CsFormattedCode code = new CsFormattedCode(vb, false, "t.vb");
		code.Convert();
		Assert.Contains(expected, code.ConvertedCode);
	}
}

// with convert_vb_collection the helper class written for VB's Collection has its members: its Count is no LINQ call,
// "(x)" after it indexes, and the converted folder builds with the helper's file
[Collection("Options")]
public class VBCollectionHelperTests : System.IDisposable
{
	public void Dispose() => ConsoleOutput.ClearOptions();

	[Fact]
	public void CollectionMembersAreTheHelperClassOnes()
	{
		string source = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		string target = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		Directory.CreateDirectory(source);
		File.WriteAllText(Path.Combine(source, "a.vb"), "Module M\n    Sub Main()\n        Dim c As New Collection\n        c.Add(\"x\", \"a\")\n        c.Add(\"y\", \"b\")\n        Console.WriteLine(\"{0} {1} {2}\", c.Count, c(1), c(\"b\"))\n    End Sub\nEnd Module\n");
		File.WriteAllText(Path.Combine(source, "options.opt"), "convert_vb_collection = true\n");

		ConsoleOutput.OfMain(source, target, Path.Combine(source, "options.opt"));

		Assert.Contains("Console.WriteLine(\"{0} {1} {2}\", c.Count, c[1], c[\"b\"]);", File.ReadAllText(Path.Combine(target, "a.cs")));
		File.WriteAllText(Path.Combine(target, "p.csproj"), "<Project Sdk=\"Microsoft.NET.Sdk\"><PropertyGroup><OutputType>Exe</OutputType><TargetFramework>net10.0</TargetFramework><Nullable>disable</Nullable><ImplicitUsings>disable</ImplicitUsings></PropertyGroup></Project>");
		var build = Process.Start(new ProcessStartInfo("dotnet", "build") { WorkingDirectory = target, RedirectStandardOutput = true });
		build.StandardOutput.ReadToEnd();
		build.WaitForExit();
		Assert.Equal(0, build.ExitCode);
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

// a property's Set parameter named other than "value" is C#'s "value"; a property with parameters (not Default) becomes
// get_/set_ methods, and its callers through a variable of the type call them
[Collection("Console")]
public class PropertyAccessorTests
{
	private const string Grid = "Public Class Grid\n    Private _c As Double\n    Private _cells(2) As String\n    Public Property Celsius As Double\n        Get\n            Return _c\n        End Get\n        Set(v As Double)\n            _c = v\n        End Set\n    End Property\n"
		+ "    Public Property Cell(ByVal index As Integer) As String\n        Get\n            Return _cells(index)\n        End Get\n        Set(ByVal value As String)\n            _cells(index) = value\n        End Set\n    End Property\n"
		+ "    Public ReadOnly Property Upper(ByVal index As Integer) As String\n        Get\n            Return _cells(index).ToUpper()\n        End Get\n    End Property\nEnd Class\n";

	private static string Convert(string statement)
	{
		string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
		System.IO.Directory.CreateDirectory(folder);
		string source = System.IO.Path.Combine(folder, "g.vb");
		System.IO.File.WriteAllText(source, Grid + "Module M\n    Sub S(g As Grid, s As String)\n        " + statement + "\n    End Sub\nEnd Module\n");
		ConsoleOutput.Of(() => ConsoleConverter.Run(new[] { source, System.IO.Path.Combine(folder, "g.cs") }, false));
		return System.IO.File.ReadAllText(System.IO.Path.Combine(folder, "g.cs"));
	}

	[Theory]
	[InlineData("_c = value;")]
	[InlineData("public void set_Cell(int index, string value)")]
	public void SetParameterIsValue(string expected)
	{
		Assert.Contains(expected, Convert(""));
	}

	[Theory]
	[InlineData("g.Cell(1) = g.Cell(0) & \"b\"", "g.set_Cell(1, g.get_Cell(0) + \"b\");")]
	[InlineData("s = g.Upper(1)", "s = g.get_Upper(1);")]
	public void CallersThroughAVariableUseTheAccessorMethods(string statement, string expected)
	{
		Assert.Contains(expected, Convert(statement));
	}
}

// each argument of a call to a user method converts against its own parameter's type, whatever parameters come before
// it (an Optional String first took the later ones as Strings); those of a ParamArray against its element type
[Collection("Console")]
public class ArgumentAgainstItsParameterTests
{
	private const string Members = "Public Class Joiner\r\n    Public Function Join(sep As String, ParamArray parts() As String) As String\r\n        Return sep\r\n    End Function\r\nEnd Class\r\n"
		+ "Module M\r\n    Function Describe(Optional name As String = \"n\", Optional times As Integer = 1) As String\r\n        Return name\r\n    End Function\r\n";

	[Theory]
	[InlineData("s = Describe(\"ab\", 2)", "s = Describe(\"ab\", 2);")]
	[InlineData("s = Describe(times:=3)", "s = Describe(times: 3);")]
	[InlineData("s = j.Join(\"-\", \"a\", 1)", "s = j.Join(\"-\", \"a\", \"1\");")]
	public void EachArgumentTakesItsParametersType(string statement, string expected)
	{
		string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
		System.IO.Directory.CreateDirectory(folder);
		System.IO.File.WriteAllText(System.IO.Path.Combine(folder, "a.vb"), Members + "    Sub S(j As Joiner, s As String)\r\n        " + statement + "\r\n    End Sub\r\nEnd Module\r\n");
		ConsoleOutput.Of(() => ConsoleConverter.Run(new[] { System.IO.Path.Combine(folder, "a.vb"), System.IO.Path.Combine(folder, "a.cs") }, false));
		Assert.Contains(expected, System.IO.File.ReadAllText(System.IO.Path.Combine(folder, "a.cs")));
	}

	// an overload that takes the arguments as they are is the one called, not one that takes them only converted or
	// without its Optional parameter; where none takes them so (a Char, two arguments), they are converted
	[Theory]
	[InlineData("Show(42)", "Show(42);")]
	[InlineData("Show(n)", "Show(n);")]
	[InlineData("Show(c)", "Show(c.ToString());")]
	[InlineData("Show(42, \"<\")", "Show(\"42\", \"<\");")]
	public void AnOverloadThatTakesTheArgumentsAsTheyAreIsCalled(string statement, string expected)
	{
		string vb = "Module M\r\n    Sub Show(n As Integer)\r\n    End Sub\r\n    Sub Show(s As String, Optional prefix As String = \">\")\r\n    End Sub\r\n"
			+ "    Sub S(n As Integer, c As Char)\r\n        " + statement + "\r\n    End Sub\r\nEnd Module\r\n";
		Assert.Contains(expected, AddressOfMethodGroupTests.ConvertFile(vb));
	}
}

// an argument for a user method's ByRef parameter that is no variable (a function's result, an expression) goes through a
// temporary declared as a C# local before the call
[Collection("Options")]
public class ByRefTemporaryTests
{
	public ByRefTemporaryTests() => _g4564._g3835._g53(); // no user members left by another conversion

	[Theory]
	[InlineData("Bump(Make())", @"int tempVar\d* = Make\(\);")]
	[InlineData("Bump(3 + 4)", @"int tempVar\d* = 3 \+ 4;")]
	public void TheTemporaryIsALocal(string statement, string expected)
	{
		string vb = "Module M\r\n    Function Make() As Integer\r\n        Return 4\r\n    End Function\r\n    Sub Bump(ByRef s As Integer)\r\n    End Sub\r\n    Sub S()\r\n        " + statement + "\r\n    End Sub\r\nEnd Module\r\n";
		CsFormattedCode code = new CsFormattedCode(vb, false, "t.vb");
		code.Convert();
		Assert.Matches(expected, code.ConvertedCode);
	}

	// a variable passed to a ByRef parameter is passed as it is, a parameter of the method (ByRef or ByVal) too, also to a
	// call with type arguments or to an event; a For Each variable, read-only in C#, goes through a temporary
	[Theory]
	[InlineData("Bump(c)", @"Bump\(ref c\);")]
	[InlineData("Bump(v)", @"Bump\(ref v\);")]
	[InlineData("Swap(Of Integer)(c, v)", @"Swap<int>\(ref c, ref v\);")]
	[InlineData("RaiseEvent Counted(c)", @"Counted\(ref c\);")]
	[InlineData("For Each x As Integer In New Integer() {1}\r\n            Bump(x)\r\n        Next", @"int tempVar\d* = x;\s+Bump\(ref tempVar\d*\);")]
	public void AVariableIsPassedAsItIs(string statement, string expected)
	{
		string vb = "Class Box\r\n    Public Event Counted(ByRef n As Integer)\r\n    Shared Sub Bump(ByRef s As Integer)\r\n    End Sub\r\n    Shared Sub Swap(Of T)(ByRef a As T, ByRef b As T)\r\n    End Sub\r\n"
			+ "    Sub S(ByRef c As Integer, ByVal v As Integer)\r\n        " + statement + "\r\n    End Sub\r\nEnd Class\r\n";
		CsFormattedCode code = new CsFormattedCode(vb, false, "t.vb");
		code.Convert();
		Assert.Matches(expected, code.ConvertedCode);
	}

	// a property passed to a ByRef parameter goes through a temporary that is written back after the call (the type's own,
	// another object's, a library type's, also for a qualified call); a ReadOnly one is not written back
	[Theory]
	[InlineData("M.Bump(P)", @"int tempVar\d* = P;\s+M\.Bump\(ref tempVar\d*\);\s+P = tempVar\d*;")]
	[InlineData("M.Bump(b.P)", @"int tempVar\d* = b\.P;\s+M\.Bump\(ref tempVar\d*\);\s+b\.P = tempVar\d*;")]
	[InlineData("M.Bump(l.Capacity)", @"int tempVar\d* = l\.Capacity;\s+M\.Bump\(ref tempVar\d*\);\s+l\.Capacity = tempVar\d*;")]
	[InlineData("M.Bump(R)", @"int tempVar\d* = R;\s+M\.Bump\(ref tempVar\d*\);\s+}")]
	public void APropertyGoesThroughATemporary(string statement, string expected)
	{
		string vb = "Imports System.Collections.Generic\r\nClass Box\r\n    Public Property P As Integer\r\n    Public ReadOnly Property R As Integer\r\n        Get\r\n            Return 1\r\n        End Get\r\n    End Property\r\n"
			+ "    Sub S(b As Box, l As List(Of Integer))\r\n        " + statement + "\r\n    End Sub\r\nEnd Class\r\nModule M\r\n    Sub Bump(ByRef s As Integer)\r\n    End Sub\r\nEnd Module\r\n";
		CsFormattedCode code = new CsFormattedCode(vb, false, "t.vb");
		code.Convert();
		Assert.Matches(expected, code.ConvertedCode);
	}

	// the temporary of a later call of the same member in the statement goes to that call, not to the first one
	[Fact]
	public void ALaterCallOfTheSameMemberGetsItsTemporary()
	{
		string vb = "Module M\r\n    Function Foo(ByRef x As Object) As Integer\r\n        Return 1\r\n    End Function\r\n    Sub S()\r\n        Dim o As Object = 5\r\n        Dim i As Integer = 10\r\n        Dim r As Integer = Foo(o) + Foo(i)\r\n    End Sub\r\nEnd Module\r\n";
		CsFormattedCode code = new CsFormattedCode(vb, false, "t.vb");
		Assert.True(System.Threading.Tasks.Task.Run(code.Convert).Wait(30000));
		Assert.Contains("int r = Foo(ref o) + Foo(ref temp_i);", code.ConvertedCode);
	}
}

// the method after AddressOf is named, not called: no "()" is added to it, whichever step qualifies it (the member steps,
// a module's member from another type, an instance's, AddHandler's); the keyword goes once they have read it
[Collection("Console")]
public class AddressOfMethodGroupTests
{
	[Theory]
	[InlineData("Dim t As Action = AddressOf Tick", "Action t = Tick;")]
	[InlineData("Dim f As Func(Of Integer) = AddressOf Seven", "Func<int> f = Seven;")]
	[InlineData("t = AddressOf Foo", "t = Util.Foo;")]
	[InlineData("t = AddressOf c.Ring", "t = c.Ring;")]
	[InlineData("AddHandler Closed, AddressOf Tick", "Closed += Tick;")]
	[InlineData("Dim f As Func(Of Integer, Integer, Integer) = AddressOf Math.Max", "Func<int, int, int> f = Math.Max;")]
	public void TheMethodGroupGetsNoParentheses(string statement, string expected)
	{
		string vb = "Class Bell\r\n    Public Sub Ring()\r\n    End Sub\r\nEnd Class\r\nModule Util\r\n    Sub Foo()\r\n    End Sub\r\nEnd Module\r\n"
			+ "Module M\r\n    Public Event Closed As Action\r\n    Sub Tick()\r\n    End Sub\r\n    Function Seven() As Integer\r\n        Return 7\r\n    End Function\r\n"
			+ "    Sub S(c As Bell, t As Action)\r\n        " + statement + "\r\n    End Sub\r\nEnd Module\r\n";
		Assert.Contains(expected, ConvertFile(vb));
	}

	// a field's value keeps the keyword until the final pass: the LINQ-name step adds no "()" after it either
	[Fact]
	public void AFieldsMethodGroupNamedLikeALinqMethodGetsNoParentheses()
	{
		Assert.Contains("Func<int, int, int> f = Math.Min;", ConvertFile("Module M\r\n    Private f As Func(Of Integer, Integer, Integer) = AddressOf Math.Min\r\nEnd Module\r\n"));
	}

	// through the file route, where the member steps run
	internal static string ConvertFile(string vb)
	{
		string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
		System.IO.Directory.CreateDirectory(folder);
		System.IO.File.WriteAllText(System.IO.Path.Combine(folder, "a.vb"), vb);
		ConsoleOutput.Of(() => ConsoleConverter.Run(new[] { System.IO.Path.Combine(folder, "a.vb"), System.IO.Path.Combine(folder, "a.cs") }, false));
		return System.IO.File.ReadAllText(System.IO.Path.Combine(folder, "a.cs"));
	}
}

// a call of a module's member from another type is qualified with the module, as C# needs: also where the module is in a
// Namespace block declared after the use and reached through Imports, and where an argument has a collection initializer
// (its From is no query's)
[Collection("Console")]
public class ModuleMemberQualifierTests
{
	[Theory]
	[InlineData("Imports Geometry\r\n", "n = Twice(4)", "n = GeoMath.Twice(4);")]
	[InlineData("", "n = Total(New List(Of Integer) From {4, 17})", "n = Util.Total(new List<int>() {4, 17});")]
	public void TheCallTakesItsModulesName(string imports, string statement, string expected)
	{
		string vb = imports + "Module M\r\n    Sub S(n As Integer)\r\n        " + statement + "\r\n    End Sub\r\nEnd Module\r\n"
			+ "Module Util\r\n    Function Total(xs As List(Of Integer)) As Integer\r\n        Return 0\r\n    End Function\r\nEnd Module\r\n"
			+ "Namespace Geometry\r\n    Public Module GeoMath\r\n        Function Twice(a As Integer) As Integer\r\n            Return a * 2\r\n        End Function\r\n    End Module\r\nEnd Namespace\r\n";
		Assert.Contains(expected, AddressOfMethodGroupTests.ConvertFile(vb));
	}
}
