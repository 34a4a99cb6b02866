using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

[Collection("References")]
public class ReferenceResolutionTests
{
	private static List<AssemblyResolution> Resolve(string projectText, string targetFramework, out string message)
	{
		string directory = Directory.CreateTempSubdirectory().FullName;
		if (projectText != null)
		{
			File.WriteAllText(Path.Combine(directory, "Sample.vbproj"), projectText);
		}
		List<AssemblyResolution> failures = new List<AssemblyResolution>();
		ReferenceResolver.Resolve(directory, targetFramework, failures, new List<string>(), out message);
		BackgroundWork.Instance.AssemblyLoader.GetErrors(out string errors);
		Assert.Equal("", errors);
		return failures;
	}

	[Theory]
	[InlineData("net10.0")]
	[InlineData("net8.0")]
	public void DotNetTargetsLoadTheSdkReferenceAssembliesAsTheFramework(string targetFramework)
	{
		List<AssemblyResolution> failures = Resolve(null, targetFramework, out string message);
		Assert.Empty(failures);
		Assert.Contains(BackgroundWork.Instance.AssemblyLoader.Framework, assembly => assembly.Name.Name == "System.Runtime");
		Assert.Empty(BackgroundWork.Instance.AssemblyLoader.References);
	}

	[Theory]
	[InlineData("net99bogus")]
	[InlineData("v4.7.2")]
	public void AFrameworkNotOnThisMachineIsReportedNotThrown(string targetFramework)
	{
		List<AssemblyResolution> failures = Resolve(null, targetFramework, out _);
		Assert.Equal(targetFramework, Assert.Single(failures).Name);
		Assert.Empty(BackgroundWork.Instance.AssemblyLoader.Framework);
	}

	[Fact]
	public void PackagesComeFromTheNuGetFolderAndMissingReferencesAreReported()
	{
		string project = "<Project Sdk=\"Microsoft.NET.Sdk\"><ItemGroup>"
			+ "<PackageReference Include=\"Mono.Cecil\" Version=\"0.11.6\" />"
			+ "<Reference Include=\"Missing.Library, Version=1.0.0.0\"><HintPath>..\\lib\\Missing.Library.dll</HintPath></Reference>"
			+ "</ItemGroup></Project>";
		List<AssemblyResolution> failures = Resolve(project, "net10.0", out _);
		Assert.Equal("Missing.Library", Assert.Single(failures).Name);
		Assert.Contains(BackgroundWork.Instance.AssemblyLoader.References, assembly => assembly.Name.Name == "Mono.Cecil");
		Assert.DoesNotContain(BackgroundWork.Instance.AssemblyLoader.Framework, assembly => assembly.Name.Name == "Mono.Cecil");
	}

	// a PackageReference without a version (versions managed centrally) takes the newest version folder of the package
	[Fact]
	public void APackageWithoutAVersionIsItsNewestOne()
	{
		string packages = Directory.CreateTempSubdirectory().FullName;
		Directory.CreateDirectory(Path.Combine(packages, "sample.lib", "1.0.0"));
		Directory.CreateDirectory(Path.Combine(packages, "sample.lib", "2.0.0", "lib", "net10.0"));
		string saved = System.Environment.GetEnvironmentVariable("NUGET_PACKAGES");
		System.Environment.SetEnvironmentVariable("NUGET_PACKAGES", packages);
		try
		{
			Assert.Empty(Resolve("<Project Sdk=\"Microsoft.NET.Sdk\"><ItemGroup><PackageReference Include=\"Sample.Lib\" /></ItemGroup></Project>", "net10.0", out _));
		}
		finally
		{
			System.Environment.SetEnvironmentVariable("NUGET_PACKAGES", saved);
		}
	}

	// a project run reads its framework into the rule sets, and only they know a library method's parameters: a ByRef one takes
	// 'ref', an overloaded method keeps arguments that show no overload (Console.WriteLine(Boolean) is declared first); a method
	// takes its declared case and an index into its result follows its arguments
	[Fact]
	public void AProjectsLibraryCallsConvertByTheLoadedRuleSets()
	{
		string converted = ConvertProject("Imports System.IO\nImports System.Threading\nModule Program\n    Sub Main()\n        Dim count As Integer = 1\n        Interlocked.Increment(count)\n        Console.WriteLine(count)\n        Console.WriteLine(Math.Max(3, 4))\n        Console.WriteLine(Path.getfilename(\"a/b.txt\")(0))\n    End Sub\nEnd Module\n");
		Assert.Contains("Interlocked.Increment(ref count);", converted);
		Assert.Contains("Console.WriteLine(count);", converted);
		Assert.Contains("Console.WriteLine(Math.Max(3, 4));", converted);
		Assert.Contains("Console.WriteLine(Path.GetFileName(\"a/b.txt\")[0]);", converted);
	}

	// a property the qualifier's library type declares (List.Count) is no LINQ method to call; a LINQ one (IEnumerable.Count) still is
	[Fact]
	public void ALibraryTypesOwnPropertyIsNoLinqCall()
	{
		string converted = ConvertProject("Imports System.Collections.Generic\nImports System.Linq\nModule Program\n    Sub Main()\n        Dim names As New List(Of String)\n        Dim items As IEnumerable(Of String) = names\n        Console.WriteLine(names.Count + items.Count)\n    End Sub\nEnd Module\n");
		Assert.Contains("Console.WriteLine(names.Count + items.Count());", converted);
	}

	// a primitive type's members are in the rule sets too, and a type keyword names its type: a library out parameter takes 'out'
	[Fact]
	public void APrimitiveTypesMethodWrittenWithItsKeywordTakesOut()
	{
		Assert.Contains("if (int.TryParse(\"12\", out n))", ConvertProject("Module Program\n    Sub Main()\n        Dim n As Integer\n        If Integer.TryParse(\"12\", n) Then Console.WriteLine(n)\n    End Sub\nEnd Module\n"));
	}

	// a generic library type's member through a variable, field or property of a constructed type is looked up in the rule sets
	// too: its out parameters take 'out' (Dictionary(Of K, V).TryGetValue, Queue(Of T).TryDequeue)
	[Fact]
	public void AGenericLibraryTypesMethodThroughAVariableFieldOrPropertyTakesOut()
	{
		string converted = ConvertProject("Imports System.Collections.Generic\nModule Program\n    Private ReadOnly _names As New Dictionary(Of Integer, String)\n    Public Property Cache As New Dictionary(Of String, Integer)\n    Sub Main()\n        Dim dict As New Dictionary(Of String, Integer)\n        Dim v As Integer\n        If dict.TryGetValue(\"a\", v) Then Console.WriteLine(v)\n        Dim name As String = Nothing\n        If _names.TryGetValue(1, name) Then Console.WriteLine(name)\n        If Cache.TryGetValue(\"a\", v) Then Console.WriteLine(v)\n        Dim q As New Queue(Of String)\n        If q.TryDequeue(name) Then Console.WriteLine(name)\n    End Sub\nEnd Module\n");
		Assert.Contains("if (dict.TryGetValue(\"a\", out v))", converted);
		Assert.Contains("if (_names.TryGetValue(1, out name))", converted);
		Assert.Contains("if (q.TryDequeue(out name))", converted);
		Assert.Contains("if (Cache.TryGetValue(\"a\", out v))", converted);
	}

	// an argument no overload shows (a call's result: String or ReadOnlySpan?) keeps its value as written, but where every overload
	// that takes as many arguments has an out parameter it takes 'out'; overloads taking fewer (Remove(key)) do not count
	[Fact]
	public void AnOutParameterOfEveryFittingOverloadTakesOut()
	{
		string converted = ConvertProject("Imports System.Collections.Generic\nModule Program\n    Sub Main()\n        Dim n As Integer\n        Dim s As String = \" 4 \"\n        If Integer.TryParse(s.Trim(), n) Then Console.WriteLine(n)\n        Dim d As New Dictionary(Of String, Integer)\n        If d.Remove(\"a\", n) Then Console.WriteLine(n)\n    End Sub\nEnd Module\n");
		Assert.Contains("if (int.TryParse(s.Trim(), out n))", converted);
		Assert.Contains("if (d.Remove(\"a\", out n))", converted);
	}

	// a generic library type's parameter through a variable of a constructed type is the type argument: List(Of String).Add takes
	// a String, so a Char argument is converted as for a user method
	[Fact]
	public void AGenericLibraryTypesParameterThroughAVariableIsItsTypeArgument()
	{
		Assert.Contains("parts.Add(ch.ToString());", ConvertProject("Imports System.Collections.Generic\nModule Program\n    Sub Main()\n        Dim parts As New List(Of String)\n        Dim ch As Char = \"q\"c\n        parts.Add(ch)\n    End Sub\nEnd Module\n"));
	}

	// a library member is no member of a type that inherits none: "Me.Age" is the class's field, not HttpResponseHeader.Age
	[Fact]
	public void ALibraryMemberIsNoMemberOfAUserTypeThroughMe()
	{
		Assert.Contains("this.Age = age;", ConvertProject("Public Class Person\n    Public ReadOnly Age As Integer\n    Public Sub New(ByVal age As Integer)\n        Me.Age = age\n    End Sub\nEnd Class\n"));
	}

	// a library member through Me/MyBase is one of the library base type's own: Exception.Source and Exception.HResult, not the
	// enum members SchemaType.Source and EventFieldFormat.HResult with the value cast to them
	[Fact]
	public void AMemberThroughMeOfALibraryBaseTypeIsItsOwn()
	{
		string converted = ConvertProject("Public Class AppError\n    Inherits Exception\n    Public Sub Mark()\n        Me.Source = \"app\"\n        MyBase.HResult = 5\n    End Sub\nEnd Class\n");
		Assert.Contains("this.Source = \"app\";", converted);
		Assert.Contains("base.HResult = 5;", converted);
	}

	// the library base's own base may be an open generic type (ObservableCollection(Of T): Collection(Of T))
	[Fact]
	public void AMemberThroughMeOfAGenericLibraryBaseTypeIsItsOwn()
	{
		Assert.Contains("this.Add(\"a\");", ConvertProject("Imports System.Collections.ObjectModel\nPublic Class Names\n    Inherits ObservableCollection(Of String)\n    Public Sub Mark()\n        Me.Add(\"a\")\n    End Sub\nEnd Class\n"));
	}

	// Program.vb of a net10.0 console project, converted as a project: its Program.cs
	private static string ConvertProject(string program)
	{
		string directory = Directory.CreateTempSubdirectory().FullName;
		File.WriteAllText(Path.Combine(directory, "App.vbproj"), "<Project Sdk=\"Microsoft.NET.Sdk\"><PropertyGroup><OutputType>Exe</OutputType><TargetFramework>net10.0</TargetFramework></PropertyGroup></Project>");
		File.WriteAllText(Path.Combine(directory, "Program.vb"), program);
		string target = Path.Combine(Directory.CreateTempSubdirectory().FullName, "out");
		ConsoleOutput.Of(() => ConsoleConverter.Run(new[] { Path.Combine(directory, "App.vbproj"), target }, false));
		return File.ReadAllText(Path.Combine(target, "Program.cs"));
	}

	// an overloaded library method is the overload whose parameters are the arguments' known types (Math.Floor(Double) for a Double,
	// not the Decimal overload met first): its result keeps that type in a comparison; an argument of no known type keeps the first
	[Fact]
	public void AnOverloadedLibraryMethodIsTheOneOfTheArgumentsKnownTypes()
	{
		string converted = ConvertProject("Module Program\n    Sub Main()\n        Dim v As Double = 1.0000000000000002\n        Console.WriteLine(v = Math.Floor(v))\n        Dim x As Double = 2.5\n        Console.WriteLine(Math.Round(x) = 2.0)\n        Console.WriteLine(Math.Abs(x - 3) = 0.5)\n        Dim d As Decimal = 2.75D\n        Console.WriteLine(Math.Floor(d) = 2D)\n        Dim n As Integer = -4\n        Console.WriteLine(Math.Abs(n) = 4)\n    End Sub\nEnd Module\n");
		Assert.Contains("Console.WriteLine(v == Math.Floor(v));", converted);
		Assert.Contains("Console.WriteLine(Math.Round(x) == 2.0);", converted);
		Assert.Contains("Console.WriteLine(Math.Abs(x - 3) == 0.5);", converted);
		Assert.Contains("Console.WriteLine(Math.Floor(d) == 2M);", converted);
		Assert.Contains("Console.WriteLine(Math.Abs(n) == 4);", converted);
	}
}
