using Xunit;

/* Rules: an argument list after a local of a type whose default property is an indexer (Dictionary, List, String, a user
   class with a Default property or one that inherits List or Collection, also after Me in it; a class's own array field
   through an instance or Me) or of an array type (also inferred from "New T() {...}", from a literal "{...}" or from a
   library call listed as returning an array, such as Split, or from the type a library method returns, its generic parameters
   bound from the call's arguments, the qualifier and the lambdas' results, or from a member of another user type or from the program's
   extension method on the qualifier; a lambda's
   parameter without As, of the type the library method gives it), or after the "()" of a call whose
   result is such a type, is an index ("dict(k)" -> "dict[k]", "F()(1)" -> "F()[1]", "jag(i)(j)" -> "jag[i][j]" for a jagged array,
   "words(i)(0)" for a String element); so is one after a library property or method result of such a type, its type parameters
   bound from the qualifier's type ("kv.Value(0)", "q.Peek()(0)", "s.Trim()(0)", "pairs(0).Item2(1)"), and after a user generic class's field typed T,
   a library default member named ("ages.Item("cy")") is the index of its qualifier;
   an array index of another type than Integer is converted to int; a call on a local of another type keeps its parentheses;
   "TypeOf x Is T" becomes "x is T" (Is turns into == before the TypeOf conversion, which looks for it); Nothing given to or
   compared with an element of a value type or type parameter is its default ("a[0] = 0", "items[0] = default(T)"). */
[Collection("Console")]
public class IndexerAndTypeOfTests
{
	[Theory]
	[InlineData("Dim dict As New Dictionary(Of String, Integer)", "dict(\"a\") = 1", "dict[\"a\"] = 1;")]
	[InlineData("Dim s As String = \"abc\"", "Console.WriteLine(s(1))", "Console.WriteLine(s[1]);")]
	[InlineData("Dim f As Func(Of Integer, Integer) = Function(n) n", "Console.WriteLine(f(1))", "Console.WriteLine(f(1));")]
	[InlineData("Dim jag()() As Integer = {New Integer() {1}}", "jag(0)(0) = 9", "jag[0][0] = 9;")] // one index for each rank of the array suffix (_g3569._g3633)
	[InlineData("Dim fs() As Func(Of Integer, Integer) = {Function(n) n}", "Console.WriteLine(fs(0)(5))", "Console.WriteLine(fs[0](5));")] // then a call of the element
	[InlineData("Dim rows As New List(Of String())", "Console.WriteLine(rows(0)(1))", "Console.WriteLine(rows[0][1]);")] // and one for each rank of an indexer's array element
	[InlineData("Dim words As New List(Of String)", "Console.WriteLine(words(0)(1))", "Console.WriteLine(words[0][1]);")] // and one for an element that is a String
	[InlineData("Dim rows As New List(Of List(Of Integer))", "Console.WriteLine(rows(0)(1))", "Console.WriteLine(rows[0][1]);")] // and one for an element of a generic indexed type
	[InlineData("Dim kv As New KeyValuePair(Of String, Integer())(\"k\", {1})", "Console.WriteLine(kv.Value(0))", "Console.WriteLine(kv.Value[0]);")] // a library property typed by a type parameter
	[InlineData("Dim q As New Queue(Of Integer())", "Console.WriteLine(q.Peek()(0))", "Console.WriteLine(q.Peek()[0]);")] // a library method's result
	[InlineData("Dim s As String = \"ab\"", "Console.WriteLine(s.Trim()(0) & s.Substring(1))", "Console.WriteLine(s.Trim()[0] + s.Substring(1));")] // a method's own arguments are no index
	[InlineData("Dim s As String = \"ab\"", "Dim c As Char = LCase(s.Chars(0))", "char c = char.ToLower(s[0]);")] // a library indexed property read by its name is its getter's type (Char)
	[InlineData("Dim pairs As New List(Of Tuple(Of String, Integer()))", "Console.WriteLine(pairs(0).Item2(1))", "Console.WriteLine(pairs[0].Item2[1]);")] // a library property of a generic element (_g790)
	[InlineData("Dim ages As New Dictionary(Of String, Integer)", "ages.Item(\"cy\") = ages.Item(\"cy\") + 1", "ages[\"cy\"] = ages[\"cy\"] + 1;")] // the library default member named
	[InlineData("Dim n As Integer", "Console.WriteLine(\"ef gh\".Split(\" \"c).Select(Function(s) s(0)).Count())", "(s) => s[0]")] // a lambda parameter of a literal's call (_g2142._g2153)
	[InlineData("Dim obj As Object = \"x\"", "Dim b As Boolean = TypeOf obj Is Integer", "bool b = obj is int;")]
	[InlineData("Dim arr() As Integer = {1, 2}\r\n        Dim d As Double = 0.6", "Console.WriteLine(arr(d))", "Console.WriteLine(arr[Convert.ToInt32(d)]);")]
	public void IndexOrTypeTestIsConverted(string declaration, string statement, string expected)
	{
		string vb = "Imports System.Collections.Generic\r\nModule M\r\n    Sub Main()\r\n        " + declaration + "\r\n        " + statement + "\r\n    End Sub\r\nEnd Module\r\n";
		Assert.Contains(expected, Converted(vb));
	}

	[Fact]
	public void LocalInferredFromArrayCreationIsIndexed()
	{
		string vb = "Option Infer On\r\nModule M\r\n    Sub Main()\r\n        Dim words = New String() {\"b\", \"a\"}\r\n        words(1) = words(0) & \"!\"\r\n    End Sub\r\nEnd Module\r\n";
		Assert.Contains("words[1] = words[0] + \"!\";", Converted(vb));
	}

	[Fact]
	public void LocalInferredFromArrayLiteralIsIndexedAndResized()
	{
		string vb = "Option Infer On\r\nModule M\r\n    Sub Main()\r\n        Dim nums = {5, 3, 8, 1}\r\n        ReDim Preserve nums(5)\r\n        nums(5) = nums(0) + nums(3)\r\n    End Sub\r\nEnd Module\r\n";
		string converted = Converted(vb);
		Assert.Contains("Array.Resize(ref nums, 6);", converted);
		Assert.Contains("nums[5] = nums[0] + nums[3];", converted);
	}

	[Fact]
	public void LocalInferredFromArrayReturningCallIsIndexed()
	{
		string vb = "Option Infer On\r\nModule M\r\n    Sub Main()\r\n        Dim parts = \"a,b\".Split(\",\"c)\r\n        Console.WriteLine(parts(1))\r\n    End Sub\r\nEnd Module\r\n";
		Assert.Contains("Console.WriteLine(parts[1]);", Converted(vb));
	}

	// the type a library method returns, its generic parameters bound from the call (_g1085.ReturnType)
	[Theory]
	[InlineData("Dim found = Array.Find(words, Function(w) w.Length = 2)", "Console.WriteLine(found(1))", "Console.WriteLine(found[1]);")] // T from the array argument
	[InlineData("Dim lengths = Array.ConvertAll(words, Function(w) w.Length)", "Console.WriteLine(lengths(1))", "Console.WriteLine(lengths[1]);")] // TOutput from the lambda's result
	[InlineData("Dim lst = words.ToList()", "Console.WriteLine(lst(0))", "Console.WriteLine(lst[0]);")] // a LINQ method of the qualifier's type
	[InlineData("Dim parts = Split(\"a, b\", \", \")", "Console.WriteLine(parts(1))", "Console.WriteLine(parts[1]);")] // a VB runtime function
	[InlineData("Dim d = words.ToDictionary(Function(w) w.Substring(0, 1))", "Console.WriteLine(d(\"c\"))", "Console.WriteLine(d[\"c\"]);")] // TKey from the result of a lambda whose parameter is typed
	[InlineData("Dim found = Array.Find(words, Function(s) s(1) = \"d\"c)", "Console.WriteLine(found)", "Array.Find(words, (s) => s[1] == 'd');")] // a lambda parameter without As (LambdaConverter.RegisterInferredParameters)
	public void LocalInferredFromLibraryCallIsIndexed(string declaration, string statement, string expected)
	{
		string vb = "Option Infer On\r\nModule M\r\n    Sub Main()\r\n        Dim words() As String = {\"ab\", \"cd\"}\r\n        " + declaration + "\r\n        " + statement + "\r\n    End Sub\r\nEnd Module\r\n";
		Assert.Contains(expected, Converted(vb));
	}

	[Fact]
	public void DefaultPropertyOfUserTypeIsIndexer()
	{
		string vb = "Namespace N\r\nPublic Class Box\r\n    Default Public ReadOnly Property Item(ByVal i As Integer) As String\r\n        Get\r\n            Return i.ToString()\r\n        End Get\r\n    End Property\r\nEnd Class\r\nEnd Namespace\r\n"
			+ "Module M\r\n    Sub Main()\r\n        Dim b As New N.Box()\r\n        Console.WriteLine(b(1))\r\n    End Sub\r\nEnd Module\r\n";
		Assert.Contains("Console.WriteLine(b[1]);", Converted(vb));
	}

	// a member of another user type through an instance or the type's name (_g2770.InferMember, _g4564.MemberOf)
	[Theory]
	[InlineData("Dim items = o.Items", "Console.WriteLine(items(1))", "Console.WriteLine(items[1]);")]
	[InlineData("Dim names = Order.Names()", "Console.WriteLine(names(1))", "Console.WriteLine(names[1]);")]
	[InlineData("Dim codes = o.Codes", "Console.WriteLine(codes(0))", "Console.WriteLine(codes[0]);")]
	public void LocalInferredFromAnotherTypesMemberIsIndexed(string declaration, string statement, string expected)
	{
		string vb = "Option Infer On\r\nPublic Class Order\r\n    Public Property Items As New List(Of String)\r\n    Public Codes() As Integer = {7}\r\n"
			+ "    Public Shared Function Names() As String()\r\n        Return {\"a\"}\r\n    End Function\r\nEnd Class\r\n"
			+ "Module M\r\n    Sub Main()\r\n        Dim o As New Order()\r\n        " + declaration + "\r\n        " + statement + "\r\n    End Sub\r\nEnd Module\r\n";
		Assert.Contains(expected, Converted(vb));
	}

	// the program's extension method on the qualifier (_g2770.InferMember, _g4564.ExtensionOf): one whose first parameter is a library
	// type the qualifier's type implements (List(Of String) as IEnumerable(Of String), _g1085.IsOrInherits) or the qualifier's user type
	[Theory]
	[InlineData("words As IEnumerable(Of String)", "New List(Of String) From {\"pear\"}")]
	[InlineData("words As Order", "New Order()")]
	public void LocalInferredFromExtensionMethodIsIndexed(string parameter, string value)
	{
		string vb = "Option Infer On\r\nImports System.Runtime.CompilerServices\r\nPublic Class Order\r\nEnd Class\r\nModule Reports\r\n    <Extension()>\r\n"
			+ "    Function Tally(" + parameter + ") As Dictionary(Of String, Integer)\r\n        Return New Dictionary(Of String, Integer) From {{\"pear\", 2}}\r\n    End Function\r\nEnd Module\r\n"
			+ "Module M\r\n    Sub Main()\r\n        Dim words = " + value + "\r\n        Dim counts = words.Tally()\r\n        Console.WriteLine(counts(\"pear\"))\r\n    End Sub\r\nEnd Module\r\n";
		Assert.Contains("Console.WriteLine(counts[\"pear\"]);", Converted(vb));
	}

	// in a class: its own array field through an instance or Me (VBFieldInfo.ReplaceClassLevelReferences); Me and a variable of a class
	// that inherits List(Of T) or Collection(Of T), whose default member is the library base's (_g1085.InheritsDefaultMember)
	[Theory]
	[InlineData("Private _codes() As Integer = {7, 8}", "Return other._codes(1) = Me._codes(0)", "return other._codes[1] == this._codes[0];")]
	[InlineData("Inherits List(Of Integer)", "Return Me(0) = other(1)", "return this[0] == other[1];")]
	[InlineData("Inherits System.Collections.ObjectModel.Collection(Of Integer)", "Return Me(0) = other(1)", "return this[0] == other[1];")]
	public void ClassIndexesItsOwnMembers(string member, string statement, string expected)
	{
		string vb = "Public Class C\r\n    " + member + "\r\n    Public Function Same(other As C) As Boolean\r\n        " + statement + "\r\n    End Function\r\nEnd Class\r\n";
		Assert.Contains(expected, Converted(vb));
	}

	// Nothing given to or compared with an element takes the default of the type the index reaches (_g790), as for a plain name;
	// a reference type's element keeps null; a type parameter's element takes default(T), bound from an instance's type argument
	[Theory]
	[InlineData("Dim a(2) As Integer", "a(0) = Nothing", "a[0] = 0;")]
	[InlineData("Dim lst As New List(Of Integer)", "lst(0) = Nothing", "lst[0] = 0;")]
	[InlineData("Dim d As New Dictionary(Of String, Integer)", "d(\"k\") = Nothing", "d[\"k\"] = 0;")]
	[InlineData("Dim counts(2) As Integer", "If counts(1) = Nothing Then Console.WriteLine(1)", "if (counts[1] == 0)")]
	[InlineData("Dim s(1) As String", "s(0) = Nothing", "s[0] = null;")]
	[InlineData("Dim p As New Pile(Of Integer)", "p.Items(0) = Nothing", "p.Items[0] = 0;")]
	[InlineData("Dim p As New Pile(Of Integer)", "p.Clear()", "Items[0] = default(T);")]
	public void NothingGivenToElementTakesItsDefault(string declaration, string statement, string expected)
	{
		string vb = "Imports System.Collections.Generic\r\nClass Pile(Of T)\r\n    Public Items(3) As T\r\n    Sub Clear()\r\n        Items(0) = Nothing\r\n    End Sub\r\nEnd Class\r\n"
			+ "Module M\r\n    Sub Main()\r\n        " + declaration + "\r\n        " + statement + "\r\n    End Sub\r\nEnd Module\r\n";
		Assert.Contains(expected, Converted(vb));
	}

	[Fact]
	public void FieldOfGenericClassTypedByItsParameterIsIndexed()
	{
		string vb = "Class Holder(Of T)\r\n    Public Data As T\r\nEnd Class\r\nModule M\r\n    Sub Main()\r\n        Dim b As New Holder(Of String())\r\n        Console.WriteLine(b.Data(1))\r\n    End Sub\r\nEnd Module\r\n";
		Assert.Contains("Console.WriteLine(b.Data[1]);", Converted(vb));
	}

	[Fact]
	public void ResultOfParameterlessArrayFunctionIsIndexed()
	{
		string vb = "Module M\r\n    Function Primes() As Integer()\r\n        Return New Integer() {2, 3, 5}\r\n    End Function\r\n"
			+ "    Sub Main()\r\n        Console.WriteLine(Primes()(2))\r\n    End Sub\r\nEnd Module\r\n";
		Assert.Contains("Console.WriteLine(Primes()[2]);", Converted(vb));
	}

	// an index after a property a class inherits from its user base class (the copies AddBaseMembers makes are looked up by name too), after
	// a local from an escaped '@Select' with a lambda (_g1085.Calls), and after an element of a tuple array declared As or made by New
	[Theory]
	[InlineData("Dim t As New Team()", "Console.WriteLine(t.Name(0))", "Console.WriteLine(t.Name[0]);")]
	[InlineData("Dim upper = words.Select(Function(w) w.ToUpper()).ToList()", "Console.WriteLine(upper(0))", "Console.WriteLine(upper[0]);")]
	[InlineData("Dim units As (Value As Integer, Name As String)() = {(1, \"one\")}", "Console.WriteLine(units(0).Name)", "Console.WriteLine(units[0].Name);")]
	[InlineData("Dim units = New (Value As Long, Name As String)() {(1L, \"one\")}", "Console.WriteLine(units(0).Name)", "var units = new (long Value, string Name)[] {(1L, \"one\")};|Console.WriteLine(units[0].Name);")]
	public void InheritedPropertyQueryAndTupleElementAreIndexed(string declaration, string statement, string expected)
	{
		string vb = "Option Infer On\r\nClass Competitor\r\n    Public Property Name As String\r\nEnd Class\r\nClass Team\r\n    Inherits Competitor\r\nEnd Class\r\n"
			+ "Module M\r\n    Sub Main()\r\n        Dim words() As String = {\"ab\"}\r\n        " + declaration + "\r\n        " + statement + "\r\n    End Sub\r\nEnd Module\r\n";
		string converted = Converted(vb);
		foreach (string part in expected.Split('|'))
			Assert.Contains(part, converted);
	}

	// as a file run starts: no Option settings of a project converted before
	private static string Converted(string vb)
	{
		GlobalData.Instance.ResetOptions();
		var converter = new CsFormattedCode(vb, false, "t.vb");
		converter.Convert();
		return converter.ConvertedCode;
	}
}
