using System.IO;
using System.Linq;
using Xunit;

/*
The jobs of the command line, run through ConsoleConverter.Run as Main runs them: one file, and a folder.
*/
[Collection("Console")]
public class ConversionJobTests
{
	private static string NewFolder()
	{
		string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		Directory.CreateDirectory(folder);
		return folder;
	}

	[Fact]
	public void FileIsConvertedToCSharp()
	{
		string folder = NewFolder();
		string source = Path.Combine(folder, "a.vb");
		string target = Path.Combine(folder, "out", "a.cs");
		File.WriteAllText(source, "Module M\n    Sub Main()\n        Dim total As Integer = 0\n        For i As Integer = 1 To 3\n            total += i\n        Next\n        Console.WriteLine(Left(\"abc\", 2) & total)\n    End Sub\nEnd Module\n");

		string output = ConsoleOutput.Of(() => ConsoleConverter.Run(new[] { source, target }, true));

		Assert.Contains("Conversion complete", output);
		string converted = File.ReadAllText(target);
		Assert.Contains("internal static class M", converted);
		Assert.Contains("for (int i = 1; i <= 3; i++)", converted);
		Assert.Contains("Console.WriteLine(\"abc\".Substring(0, 2) + total);", converted);
		Assert.DoesNotContain("\r\n", converted);
	}

	// without a project, a file that uses WPF (not Windows Forms) takes WPF's clipboard, as a UseWPF project does
	[Theory]
	[InlineData("System.Windows", "System.Windows.Clipboard.SetText(\"x\");")]
	[InlineData("System.Windows.Forms", "System.Windows.Forms.Clipboard.SetText(\"x\");")]
	public void FileUsingWpfTakesWpfClipboard(string import, string expected)
	{
		string folder = NewFolder();
		string source = Path.Combine(folder, "w.vb");
		File.WriteAllText(source, "Imports " + import + "\nClass W\n    Sub Copy()\n        My.Computer.Clipboard.SetText(\"x\")\n    End Sub\nEnd Class\n");

		ConsoleOutput.Of(() => ConsoleConverter.Run(new[] { source, Path.Combine(folder, "w.cs") }, false));

		Assert.Contains(expected, File.ReadAllText(Path.Combine(folder, "w.cs")));
	}

	[Fact]
	public void FolderKeepsItsLayoutAndQualifiesModuleMembersAcrossFiles()
	{
		string source = NewFolder();
		string target = Path.Combine(NewFolder(), "out");
		Directory.CreateDirectory(Path.Combine(source, "sub"));
		File.WriteAllText(Path.Combine(source, "Main.vb"), "Module Program\n    Sub Main()\n        Console.WriteLine(Twice(2))\n    End Sub\nEnd Module\n");
		File.WriteAllText(Path.Combine(source, "sub", "Helpers.vb"), "Module Helpers\n    Function Twice(ByVal x As Integer) As Integer\n        Return x * 2\n    End Function\nEnd Module\n");

		ConsoleOutput.Of(() => ConsoleConverter.Run(new[] { source, target }, false));

		Assert.Contains("Helpers.Twice(2)", File.ReadAllText(Path.Combine(target, "Main.cs")));
		Assert.Contains("public static int Twice(int x)", File.ReadAllText(Path.Combine(target, "sub", "Helpers.cs")));
	}

	// the files of a folder are VB code out of its project: they keep the imports of VB's project templates, each once
	[Fact]
	public void FolderFilesKeepTheProjectTemplateImports()
	{
		string source = NewFolder();
		string target = Path.Combine(NewFolder(), "out");
		File.WriteAllText(Path.Combine(source, "Main.vb"), "Imports System.Linq\nImports System.Collections.Generic\n\nModule Program\n    Sub Main()\n        Debug.WriteLine(New List(Of Integer)().Sum())\n    End Sub\nEnd Module\n");

		ConsoleOutput.Of(() => ConsoleConverter.Run(new[] { source, target }, false));

		string converted = File.ReadAllText(Path.Combine(target, "Main.cs"));
		Assert.Contains("using System.Diagnostics;", converted);
		Assert.Single(converted.Split('\n'), line => line.Trim() == "using System.Linq;");
		Assert.DoesNotContain("\n\n\n", converted.Replace("\r", ""));
	}

	// the files of a folder take the references of a default project: a library method's Out parameter takes 'out'
	[Fact]
	public void FolderFilesKnowTheFrameworksLibraryTypes()
	{
		string source = NewFolder();
		string target = Path.Combine(NewFolder(), "out");
		File.WriteAllText(Path.Combine(source, "Main.vb"), "Module Program\n    Sub Main()\n        Dim n As Integer\n        Integer.TryParse(\"42\", n)\n    End Sub\nEnd Module\n");

		ConsoleOutput.Of(() => ConsoleConverter.Run(new[] { source, target }, false));

		Assert.Contains("int.TryParse(\"42\", out n);", File.ReadAllText(Path.Combine(target, "Main.cs")));
	}

	// one file with no Imports is VB code out of its project too: it converts as it does in a folder, with the templates' imports
	[Fact]
	public void FileTakesTheProjectTemplateImportsAsInAFolder()
	{
		string source = NewFolder();
		string target = NewFolder();
		File.WriteAllText(Path.Combine(source, "Loops2.vb"), "Module Loops2Program\n    Sub Main()\n        Dim n As Integer = 3\n        Console.WriteLine(n)\n    End Sub\nEnd Module\n");

		ConsoleOutput.Of(() => ConsoleConverter.Run(new[] { Path.Combine(source, "Loops2.vb"), Path.Combine(target, "Loops2.cs") }, true));
		ConsoleOutput.Of(() => ConsoleConverter.Run(new[] { source, Path.Combine(target, "folder") }, true));

		string converted = File.ReadAllText(Path.Combine(target, "Loops2.cs"));
		Assert.StartsWith("using System;", converted);
		Assert.Equal(File.ReadAllText(Path.Combine(target, "folder", "Loops2.cs")), converted);
	}

	private static string NewProject(string name)
	{
		string folder = NewFolder();
		File.WriteAllText(Path.Combine(folder, name + ".vbproj"), "<Project Sdk=\"Microsoft.NET.Sdk\">\n\n  <PropertyGroup>\n    <OutputType>Exe</OutputType>\n    <TargetFramework>net10.0</TargetFramework>\n  </PropertyGroup>\n\n</Project>\n");
		File.WriteAllText(Path.Combine(folder, "Program.vb"), "Module Program\n    Sub Main()\n        Console.WriteLine(\"" + name + "\")\n    End Sub\nEnd Module\n");
		return Path.Combine(folder, name + ".vbproj");
	}

	[Fact]
	public void ProjectBecomesACSharpProject()
	{
		string target = Path.Combine(NewFolder(), "out");
		string source = NewProject("app");
		foreach (string sub in new[] { "One", "Two" })
		{
			Directory.CreateDirectory(Path.Combine(Path.GetDirectoryName(source), sub));
			File.WriteAllText(Path.Combine(Path.GetDirectoryName(source), sub, "Helper.vb"), "Class Helper" + sub + "\nEnd Class\n");
		}

		ConsoleOutput.Of(() => ConsoleConverter.Run(new[] { source, target }, false));

		string project = File.ReadAllText(Path.Combine(target, "app.csproj"));
		Assert.Contains("<TargetFramework>net10.0</TargetFramework>", project);
		Assert.Contains("Console.WriteLine(\"app\");", File.ReadAllText(Path.Combine(target, "Program.cs")));
		// two files of one name in two folders are each converted into their own folder
		foreach (string sub in new[] { "One", "Two" })
			Assert.Contains("class Helper" + sub, File.ReadAllText(Path.Combine(target, sub, "Helper.cs")));
	}

	// Samples/WinForms/Sdk builds with the SDK's VB compiler, and its conversion with dotnet build: the Form's own Text and
	// Controls (no Windows Forms assembly is read here) are no library members of other types and no LINQ calls
	[Fact]
	public void WindowsFormsProjectGetsAnEntryPointAndLeavesOutMyProjectFiles()
	{
		string target = Path.Combine(NewFolder(), "out");

		ConsoleOutput.Of(() => ConsoleConverter.Run(new[] { Path.Combine(System.AppContext.BaseDirectory, "Samples", "WinForms", "Sdk", "WinApp.vbproj"), target }, false));

		Assert.Contains("Application.Run(new Form1());", File.ReadAllText(Path.Combine(target, "MainMethodEntry.cs")));
		Assert.Contains("public partial class Form1", File.ReadAllText(Path.Combine(target, "Form1.cs")));
		Assert.Contains("this.Text = \"Demo\";\n            int c2 = this.Controls.Count;", File.ReadAllText(Path.Combine(target, "Form1.cs")).Replace("\r", ""));
		Assert.Contains("public partial class Form1 : System.Windows.Forms.Form", File.ReadAllText(Path.Combine(target, "Form1.Designer.cs")));
		// the designer's Button1 is created in InitializeComponent: its Handles method is wired there, the field stays a field
		Assert.Contains("Button1.Click += new System.EventHandler(Button1_Click);", File.ReadAllText(Path.Combine(target, "Form1.Designer.cs")));
		// MsgBox's option alone takes the default icon and button before it, as MessageBox.Show has them
		Assert.Contains("MessageBox.Show(\"Clicked\", string.Empty, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign);", File.ReadAllText(Path.Combine(target, "Form1.cs")));
		// an SDK-style project compiles every .cs file under its folder
		Assert.Equal(new[] { "Form1.Designer.cs", "Form1.cs", "MainMethodEntry.cs" }, Directory.GetFiles(target, "*", SearchOption.AllDirectories).Select(Path.GetFileName).Where(name => !name.EndsWith("proj")).OrderBy(name => name, System.StringComparer.Ordinal));
	}

	[Fact]
	public void GroupFileConvertsEachProjectIntoItsTarget()
	{
		string folder = NewFolder();
		string group = Path.Combine(folder, "group.txt");
		string one = NewProject("one");
		string two = NewProject("two");
		File.WriteAllText(two, File.ReadAllText(two).Replace("</Project>", "  <ItemGroup>\n    <ProjectReference Include=\"" + one + "\" />\n  </ItemGroup>\n</Project>"));
		File.WriteAllText(group, "\"" + one + "\" one\n\"" + two + "\" two\n");

		ConsoleOutput.Of(() => ConsoleConverter.Run(new[] { group }, false));

		Assert.True(File.Exists(Path.Combine(folder, "one", "one.csproj")));
		Assert.Contains("one.csproj\" />", File.ReadAllText(Path.Combine(folder, "two", "two.csproj")));
	}
}

/*
Each sample converts to its checked C#, which builds as a C# console program and prints Samples/<name>.output.txt,
as the VB program does. Features.vb: loops, Select Case, If/ElseIf, string functions, a class with a property and an
event (Handles and AddHandler), a lambda, a LINQ query, a With block, ReDim Preserve, Try/Catch, comparisons before Or/AndAlso
and Not before And (Option Strict Off). Types.vb: an
interface, MustInherit/MustOverride, inheritance, an object initializer, an enum, ByRef (an expression through a temporary), a Dictionary, For Each
with an inferred variable, Do...Loop Until, IIf/If(), TypeOf...Is. Indexes.vb: elements of arrays inferred from New T() {...}
and from a call, read and assigned; a user class's Default property indexed; calls to Optional parameters after an
Optional String, positional and named; Case lines with a statement after ':'. Members.vb: a user class's field named Count
(no LINQ call) through a variable and a list element, and a property with parameters called through Me inside its class.
Events.vb: a WithEvents field with a Handles method, reassigned: the handler follows the field to its new object.
WithBlocks.vb: With blocks on a List element, on a Structure array element (changed in place), around an object initializer, and on a New with an initializer.
ExpressionTypes.vb: a For variable without As, Decimal '/', Not and '\' of an enum value and of fields through an object,
arithmetic joined by '&' with no '+' on the line, For Each over an ArrayList.
LinqNames.vb: members named like LINQ methods (a Group By's and a Select's range variables through For Each, an anonymous
type's, tuple elements through a list and another class's function, NumberStyles.Any) are no LINQ calls.
OutArgs (a project): library Out parameters take 'out' whatever overload the arguments are for (a call's result, a
four-argument TryParse, Enum.TryParse, Dictionary.Remove(key, value), inside a lambda, an object's field).
ExtOut (a project): a local inferred from the program's extension method (Reports.vb) is indexed and takes 'out' for TryGetValue.
NothingDefaults (a project): Nothing given to an element of a T() field, of an Integer array, a List and a Dictionary, to List.Add, and compared with an element.
ModuleEvents.vb: a Module's WithEvents field declared As New: its handler is attached to the first object too, and follows it when reassigned.
HandlerParameters.vb: handlers without their event's parameters (Handles, a Sub() lambda, AddressOf) and a Custom Event's RaiseEvent block.
ByRefArguments.vb: ByRef arguments: a parameter passed on as it is, properties (own, another object's, Shared, a
library type's) through a temporary written back, a generic call with type arguments and a RaiseEvent with 'ref'.
LibraryCalls.vb: library methods whose return type holds a generic parameter (Array.Find, FindAll, ConvertAll, KeyValuePair.Create,
Task.FromResult) as the whole value of a Dim, an assignment or a Return.
InferredIndexes.vb: indexes of locals inferred from another type's members, from Split and LINQ calls, of a lambda parameter without As,
of a class's own array field through an instance and Me, and of a class that inherits List(Of String).
Declarations.vb: For Each As a nested type, a class's New constraint, a Shadows field, Overloads with Implements, a jagged array
with bounds, a List of arrays, a generic Imports alias, Partial Module parts, and variables and lambda parameters spelled like a class.
Calls.vb: AddressOf of methods without parameters, a library method called without parentheses as a statement, module
members reached through Imports of a later Namespace block and with a collection-initializer argument, overloads of a class.
Overloads.vb: calls whose arguments an overload takes as they are, beside one with an Optional parameter of another type.
FieldLists.vb: Shared, ReadOnly and Const fields declared several to a line, and For Each types with arrays among their type arguments.
GenericIndexes.vb: indexes of For Each variables over a jagged array, of library members typed by a type parameter (KeyValuePair.Value,
Dictionary.Values, Tuple.Item1, Queue.Peek()), of a generic class's field typed T, and of a String element or call result.
MethodGroups.vb: AddressOf Math.Max and Math.Min (names of LINQ methods) as a Dim's value and in a collection initializer.
TypeNames.vb: types named like VB runtime functions (Command, Timer), locals spelled like their enum type, Static locals of one name in overloads.
CollectionInitializers.vb: From {...} initializers (one line and several) followed by a line assigning fields named Count and Sum.
Aggregates.vb: Aggregate ... Into with one call, after a Where, and with two named Into items.
DecimalsAndStrDup.vb: a Long and an Integer divided by Decimal literals (a Decimal division), StrDup of a String of two characters.
SmallTypes.vb: an enum plus an Integer, Byte Or and Short + assigned, a Char compared with one-character Strings, Hex of Not 5, Fix of a large Double.
UserOperators.vb: '/' of a Structure and of a Class that declare their own Operator / (a variable, a literal Integer), beside 7 / 2 made floating point.
AutoProperties.vb: the hidden fields '_Name' of auto-implemented properties with an initializer (one ReadOnly) and without, read and assigned.
CharStrings.vb: LCase of s.Chars(i) and UCase/LCase of s(i) joined by '&' in a Return, an inferred Dim, an '&=' and an argument.
NestedIndexes.vb: elements of a Dictionary and a List of Lists, For Each variables over queries, a lambda over a literal's Split, explicit .Item, a List's Tuple elements.
FileLibraryCalls.vb: as one file, library calls typed by the framework's rule sets: TryParse and TryGetValue take 'out', List(Of Integer).Add(Nothing) adds 0, a Char to a String parameter.
AscCodes.vb: AscW of a Char as an inferred Dim's value, an overloaded method's argument and a For's bounds keeps its Convert.ToInt32, to an Integer it is the Char.
DecimalSums.vb: Sum, Max, First, ElementAt of a List(Of Decimal), Sum of a Decimal() and Sum over a Decimal property divided as Decimals, Average and Sum of Integers as Doubles.
NamespaceParts.vb: namespaces named by their last part relative to an import (Globalization., Text., IO., RegularExpressions.) get their full names; a qualified name, an own Text property and a local named IO stay.
NamespaceProject (a project): the same with no Imports line, through the project-level imports.
Continuation.vb: names ending like keywords (managerOf, loggedIn, sizeOf) at a line's end, a For Each block after one; lines really ending in In and And continue.
InterpolatedChars.vb: Char literals inside an interpolated string's braces (a lambda's comparison, an If's condition, alone) become C# chars.
AutoPropertyNew.vb: auto-properties As New List(Of Node) (ReadOnly and not) in the class Node, which has a constructor, keep their initializers.
CharCompare.vb: Chars of Strings compared (s(i) = s(i - 1), s(1) <> w(1)), a Char with a String's Char and the reverse; a Char with a String (a literal of two, a variable) compares as Strings.
DecimalQueries.vb: a Decimal from Aggregate ... Into Sum, a Group's Sum and a query's Select member divided as Decimals (no double operand).
TupleIndexes.vb: indexes after a String property inherited from a base class, a local from Select(lambda).ToList(), elements of tuple arrays declared As and made by New (with an upper bound, one more element in C#).
InterpolatedHoles.vb: interpolated strings followed by a bracket on their line ($"Rate {rate}".Trim(), a hole with quotes), then lines that need the pre-pass (a continued line, Integer?, Mod, a one-line If ... Else).
NestedArrayLiterals.vb: array literals given to calls inside a From {...} list (one line and several) and inside a Dim's {...} take new[]; a nested {{1, 2}, {3, 4}} stays.
CharJoins.vb: a Char joined by '&' to a quotient, a remainder or a product (the whole operand turned into text: (s.Length / 2.0).ToString()), the Char of a String element of a List(Of String) or a String() joined to a number.
GroupKey.vb: a Group By key that is a property named Group, ordered by and selected (alone, and with Count = g.Count()), stays the key's name, not the Group keyword.
MathOverloads.vb: Math.Floor, Round, Abs, Truncate of a Double (a variable, x - 3) compared with a Double, of a Decimal and of an Integer: the overload of the argument's type.
BoxIndexes.vb: "\" beside "+" and "-" ((r \ 3) * 3 + c \ 3 as a value and an index, x + c \ 3 and c \ 2 + x with a Double x): the operands of the "\" only.
EmptyHoles.vb: an empty string "" in interpolation holes (alone, with an alignment, in an If) stays "", beside the text's doubled quotes, which become \".
*/
[Collection("Console")]
public class SampleConversionTests
{
	[Theory]
	[InlineData("Features")]
	[InlineData("Types")]
	[InlineData("Indexes")]
	[InlineData("Members")]
	[InlineData("Events")]
	[InlineData("WithBlocks")]
	[InlineData("ExpressionTypes")]
	[InlineData("LinqNames")]
	[InlineData("ModuleEvents")]
	[InlineData("HandlerParameters")]
	[InlineData("ByRefArguments")]
	[InlineData("LibraryCalls")]
	[InlineData("InferredIndexes")]
	[InlineData("Declarations")]
	[InlineData("Calls")]
	[InlineData("Overloads")]
	[InlineData("FieldLists")]
	[InlineData("GenericIndexes")]
	[InlineData("MethodGroups")]
	[InlineData("TypeNames")]
	[InlineData("CollectionInitializers")]
	[InlineData("Aggregates")]
	[InlineData("DecimalsAndStrDup")]
	[InlineData("SmallTypes")]
	[InlineData("UserOperators")]
	[InlineData("AutoProperties")]
	[InlineData("CharStrings")]
	[InlineData("NestedIndexes")]
	[InlineData("FileLibraryCalls")]
	[InlineData("AscCodes")]
	[InlineData("DecimalSums")]
	[InlineData("NamespaceParts")]
	[InlineData("Continuation")]
	[InlineData("InterpolatedChars")]
	[InlineData("AutoPropertyNew")]
	[InlineData("CharCompare")]
	[InlineData("DecimalQueries")]
	[InlineData("TupleIndexes")]
	[InlineData("InterpolatedHoles")]
	[InlineData("NestedArrayLiterals")]
	[InlineData("CharJoins")]
	[InlineData("GroupKey")]
	[InlineData("MathOverloads")]
	[InlineData("BoxIndexes")]
	[InlineData("EmptyHoles")]
	public void SampleConvertsToItsCheckedCSharp(string name)
	{
		string samples = Path.Combine(System.AppContext.BaseDirectory, "Samples");
		string target = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), name + ".cs");

		ConsoleOutput.Of(() => ConsoleConverter.Run(new[] { Path.Combine(samples, name + ".vb"), target }, true));

		Assert.Equal(File.ReadAllText(Path.Combine(samples, name + ".expected.txt")), File.ReadAllText(target));
	}

	// a project sample (Samples/<name>/<name>.vbproj) converts as a project, its references read: its Program.vb to its checked C#
	[Theory]
	[InlineData("OutArgs")]
	[InlineData("ExtOut")]
	[InlineData("NothingDefaults")]
	[InlineData("NamespaceProject")]
	public void ProjectSampleConvertsToItsCheckedCSharp(string name)
	{
		string sample = Path.Combine(System.AppContext.BaseDirectory, "Samples", name);
		string target = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

		ConsoleOutput.Of(() => ConsoleConverter.Run(new[] { Path.Combine(sample, name + ".vbproj"), target }, true));

		Assert.Equal(File.ReadAllText(Path.Combine(sample, "Program.expected.txt")), File.ReadAllText(Path.Combine(target, "Program.cs")));
	}
}
