using System.Collections.Generic;
using System.Linq;
using Xunit;

[Collection("TypeContext")]
public class TypeContextTests
{
	[Theory]
	[InlineData("Public Sub Foo()", "Public", "public")]
	[InlineData("    Protected Friend Overridable Function F()", "Protected Friend", "protected internal")]
	[InlineData("Shared Private x As Integer", "Private", "private")]
	[InlineData("Friend Class C", "Friend", "internal")]
	[InlineData("Overrides Sub Foo()", "", "")]
	[InlineData("PublicValue = 1", "", "")]
	public void AccessModifierIsFoundAmongLeadingModifiersAndConverted(string line, string vb, string cs)
	{
		Assert.Equal(vb, AccessModifiers.Copyright_LorriVik_g536(line));
		Assert.Equal(cs, AccessModifiers._g537(line));
	}

	[Theory]
	[InlineData(TypeKind.ClassType, "    Dim x As Integer", "    Private x As Integer", "Private")]
	[InlineData(TypeKind.DotNetStructType, "Dim x As Integer", "Public x As Integer", "Public")]
	[InlineData(TypeKind.ClassType, "Shared ReadOnly y As Integer = 1", "Private Shared ReadOnly y As Integer = 1", "Private")]
	[InlineData(TypeKind.ClassType, "Shared Sub Main()", "Shared Sub Main()", "")]
	public void FieldWithoutAccessGetsVbDefault(TypeKind kind, string line, string expected, string modifiers)
	{
		TypeContext._g3835._g803(false, "a.vb");
		TypeContext._g3835._g4188("T", null, null, kind, 0, false, "");
		AccessModifiers._g540(ref line, out string found);
		Assert.Equal(expected, line);
		Assert.Equal(modifiers, found);
	}

	[Fact]
	public void ImplicitImplementationIsMadePublic()
	{
		string declaration = "\tinternal virtual void Foo()";
		AccessModifiers._g539(ref declaration);
		Assert.Equal("\tpublic virtual void Foo()", declaration);
	}

	[Theory]
	[InlineData(false, "Public", "\tPublic MustInherit Partial Class Foo(Of T As {New, IComparable}, U)", false, "\tpublic abstract partial class Foo<T, U>", " where T : IComparable, new()")]
	[InlineData(true, "", "Module Helpers", false, "internal static class Helpers", "")]
	[InlineData(false, "", "Class Inner", true, "public class Inner", "")]
	[InlineData(true, "", "Partial Module Program", false, "internal static partial class Program", "")] // partial right before class
	[InlineData(false, "Public", "Public Class Box(Of T As {Class, new})", false, "public class Box<T>", " where T : class, new()")] // the pre-pass's lower-case New
	public void ClassHeaders(bool isModule, string modifiers, string line, bool nested, string expected, string constraints)
	{
		TypeHeaders.Copyright_LorriVik_g626(isModule ? StatementKind.ModuleHeader : StatementKind.ClassHeader, modifiers, ref line, nested, out string where);
		Assert.Equal(expected, line);
		Assert.Equal(constraints, where);
	}

	// the symbol pass records that a part says Partial and the access a part declares: each part of the class takes both
	[Fact]
	public void EachPartOfAPartialClassIsPartialWithTheDeclaredAccess()
	{
		var code = new CsFormattedCode("Partial Class Part\r\n    Inherits Base\r\nEnd Class\r\n\r\nPublic Class Part\r\nEnd Class\r\n", false, "t.vb");
		code.Convert();
		Assert.Equal(new[] { "public partial class Part : Base", "public partial class Part" }, System.Array.FindAll(code.ConvertedCode.Split('\n'), line => line.Contains(" class ")).Select(line => line.Trim()));
	}

	[Fact]
	public void InterfaceVarianceAndEnumUnderlyingType()
	{
		TypeContext._g3835._g803(false, "a.vb");
		string header = "Public Interface IMap(Of In K, Out V As Class)";
		TypeHeaders._g629("Public", ref header, out string where);
		Assert.Equal("public interface IMap<in K, out V>", header);
		Assert.Equal(" where V : class", where);

		string enumHeader = "Friend Enum Color As Byte";
		TypeHeaders._g628("Friend", ref enumHeader, out BasicDataType type);
		Assert.Equal("internal enum Color : byte", enumHeader);
		Assert.Equal(BasicDataType.Byte, type);
	}

	[Fact]
	public void NestedTypesBuildNamesKeysAndPopBack()
	{
		var context = TypeContext._g3835;
		context._g803(false, "a.vb");
		context._g2360("Root");
		context._g4188("Module1", null, null, TypeKind.ClassType, 0, true, "");
		context._g4188("Inner", new List<string> { "T" }, null, TypeKind.DotNetStructType, 1, false, "\t");

		Assert.Equal("Inner", context._g2363());
		Assert.Equal("Module1.Inner", context._g2364);
		Assert.Equal("Module1", context.Copyright_LorriVik_g2366);
		Assert.Equal("Root.Module1.Inner", context._g2372);
		Assert.Equal(new[] { "Root.Module1.Inner", "Root.Module1" }, context.Copyright_LorriVik_g2371);
		Assert.False(context._g804);
		Assert.True(context.Copyright_LorriVik_g2341("Inner", "Root.Module1.Inner"));

		context._g2358();
		Assert.Equal("Module1", context._g2363());
		Assert.True(context._g804);
		context._g2358();
		Assert.Equal(TypeKind.None, context.Copyright_LorriVik_g2356);
		Assert.Equal("Root", context._g2372);
	}

	[Fact]
	public void ElseBranchRestoresContextSavedAtIf()
	{
		TypeContext._g3835._g803(true, "a.vb");
		TypeContext._g3835._g4188("A", null, null, TypeKind.ClassType, 0, false, "");
		var saved = new Stack<TypeContext>();
		saved.Push(TypeContext._g3835._g717);

		TypeContext._g3835._g4188("B", null, null, TypeKind.ClassType, 0, false, "");
		TypeContext._g3835.Copyright_LorriVik_g806("Base", "(Of X)");
		TypeContext._g4187(saved);

		Assert.Equal("A", TypeContext._g3835._g2363());
		Assert.Equal("", TypeContext._g3835._g808);
		Assert.True(TypeContext._g3835._g2334);
	}

	[Theory]
	[InlineData("(Of Integer, Dictionary(Of String, List(Of Long)))", 1, "Dictionary(Of String, List(Of Long))")]
	[InlineData("(Of Integer, String)", 2, "")]
	[InlineData("", 0, "")]
	public void BaseTypeArgumentsAreSplitAtTopLevelCommasOnly(string baseArguments, int index, string expected)
	{
		TypeContext._g3835._g803(false, "a.vb");
		TypeContext._g3835._g4188("Derived", null, null, TypeKind.ClassType, 0, false, "");
		TypeContext._g3835.Copyright_LorriVik_g806("Base", baseArguments);
		Assert.Equal(expected, TypeContext._g3835.GetGenericArgument(index));
	}
}
