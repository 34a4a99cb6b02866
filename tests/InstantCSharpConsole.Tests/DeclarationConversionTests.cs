using Xunit;

/* Declarations converted through the whole main pass: a jagged array created with its size (Dim with bounds, New with bounds), an
   Imports alias of a generic type, and a variable or lambda parameter spelled like a class except for case, which keeps its
   spelling while the class keeps its own (the local's references skip a type argument and a foreach variable's type; a lambda's
   parameter is no reference to the class); one spelled like its enum type before a value of the type ("Mode.Busy") names the type;
   Static locals of one name in overloads get a field each; fields declared several to a line with Shared, ReadOnly or Const. */
[Collection("Console")]
public class DeclarationConversionTests
{
	[Theory]
	[InlineData("Dim jag(1)() As Integer", "int[][] jag = new int[2][];")]
	[InlineData("Dim jag = New Integer(2)() {}", "var jag = new int[3][];")]
	public void JaggedArrayIsCreatedWithItsSize(string declaration, string expected)
	{
		Assert.Contains(expected, Converted("Module M\r\n    Sub Main()\r\n        " + declaration + "\r\n        Console.WriteLine(jag.Length)\r\n    End Sub\r\nEnd Module\r\n"));
	}

	[Fact]
	public void GenericImportsAliasTakesCSharpTypeArguments()
	{
		Assert.Contains("using IntList = System.Collections.Generic.List<int>;", Converted("Imports IntList = System.Collections.Generic.List(Of Integer)\r\nModule M\r\n    Sub Main()\r\n    End Sub\r\nEnd Module\r\n"));
	}

	[Theory]
	[InlineData("For Each order As Order In orders\r\n            Console.WriteLine(order.Id)\r\n        Next", "foreach (Order order in orders)")]
	[InlineData("Dim order As New Order()\r\n        Dim more As New List(Of Order) From {order}", "List<Order> more = new List<Order>() {order};")]
	[InlineData("Dim found = orders.Find(Function(order) order.Id = 1)", "orders.Find((order) => order.Id == 1);")]
	public void NameSpelledLikeAClassKeepsItsCase(string statements, string expected)
	{
		string vb = "Public Class Order\r\n    Public Id As Integer\r\nEnd Class\r\nModule M\r\n    Sub Main()\r\n        Dim orders As New List(Of Order)\r\n        " + statements + "\r\n    End Sub\r\nEnd Module\r\n";
		Assert.Contains(expected, Converted(vb));
	}

	// fields declared several to a line: each keeps all the line's modifiers, not only its access
	[Theory]
	[InlineData("Public Shared ReadOnly S1 As Integer = 1, S2 As Integer = 2", "public static readonly int S2 = 2;")]
	[InlineData("Public Const K1 As Integer = 3, K2 As Integer = 4", "public const int K2 = 4;")]
	[InlineData("Public Shared D1, D2 As Integer", "public static int D2;")]
	public void FieldsOfOneLineKeepItsModifiers(string declaration, string expected)
	{
		Assert.Contains(expected, Converted("Class P\r\n    " + declaration + "\r\nEnd Class\r\n"));
	}

	// a local or parameter spelled like its enum type names the type where a value of the type follows it; an Object member is the local's
	[Theory]
	[InlineData("Dim mode As Mode = Mode.Busy", "Mode mode = Mode.Busy;")]
	[InlineData("Dim dayOfWeek As DayOfWeek = DayOfWeek.Friday", "DayOfWeek dayOfWeek = DayOfWeek.Friday;")]
	[InlineData("Dim mode As Mode = Mode.Busy\r\n        Console.WriteLine(mode.ToString())", "Console.WriteLine(mode.ToString());")]
	public void NameSpelledLikeItsEnumBeforeAValueIsTheEnum(string statements, string expected)
	{
		Assert.Contains(expected, Converted("Enum Mode\r\n    Idle\r\n    Busy\r\nEnd Enum\r\nModule M\r\n    Sub Main()\r\n        " + statements + "\r\n    End Sub\r\nEnd Module\r\n"));
	}

	// Static locals of one name in two overloads: each its own class-level field, each body its own
	[Fact]
	public void StaticLocalsOfOneNameInOverloadsTakeTwoFields()
	{
		string cs = Converted("Module M\r\n    Function NextId() As Integer\r\n        Static n As Integer = 0\r\n        n += 1\r\n        Return n\r\n    End Function\r\n"
			+ "    Function NextId(stepBy As Integer) As Integer\r\n        Static n As Integer = 100\r\n        n += stepBy\r\n        Return n\r\n    End Function\r\nEnd Module\r\n");
		Assert.Contains("private static int NextId_n = 0;", cs);
		Assert.Contains("private static int NextId_n2 = 100;", cs);
		Assert.Contains("NextId_n2 += stepBy;", cs);
	}

	// an array literal in a call's parentheses inside an outer {...} takes new[]; only a '{' right inside another '{' is a nested initializer
	[Theory]
	[InlineData("Dim items As New List(Of String) From {Join({\"x\", \"y\"}), Join({\"z\"})}", "List<string> items = new List<string>() {Join(new[] {\"x\", \"y\"}), Join(new[] {\"z\"})};")]
	[InlineData("Dim arr() As String = {Join({\"p\", \"q\"})}", "string[] arr = {Join(new[] {\"p\", \"q\"})};")]
	[InlineData("Dim boxes As New List(Of Box) From {\r\n            New Box(\"small\", {\"#.#\", \"...\"}),\r\n            New Box(\"tiny\", {\".\"})\r\n        }", "new List<Box>() {new Box(\"small\", new[] {\"#.#\", \"...\"}), new Box(\"tiny\", new[] {\".\"})};")]
	public void ArrayLiteralInACallInsideBracesTakesNew(string statements, string expected)
	{
		string vb = "Class Box\r\n    Public Sub New(name As String, rows() As String)\r\n    End Sub\r\nEnd Class\r\nModule M\r\n    Function Join(parts() As String) As String\r\n        Return String.Join(\"|\", parts)\r\n    End Function\r\n    Sub Main()\r\n        " + statements + "\r\n    End Sub\r\nEnd Module\r\n";
		Assert.Contains(expected, Converted(vb));
	}

	// a local without As whose value, split off after its "()", starts with a 2-D array literal: the literal takes new[,]
	[Fact]
	public void LocalWithoutAsValueStartingWithArrayLiteralTakesNew()
	{
		Assert.Contains("rows = new[,] {{1, 2}, {3, 4}}.Cast<int>().ToArray();", Converted("Module M\r\n    Sub Main()\r\n        Dim rows() = {{1, 2}, {3, 4}}.Cast(Of Integer)().ToArray()\r\n        Console.WriteLine(rows.Sum())\r\n    End Sub\r\nEnd Module\r\n"));
	}

	private static string Converted(string vb)
	{
		GlobalData.Instance.ResetOptions();
		var converter = new CsFormattedCode(vb, false, "t.vb");
		converter.Convert();
		return converter.ConvertedCode;
	}
}
