using System.Collections.Generic;
using Xunit;

public class LibraryRuleSetTests
{
	[Theory]
	[InlineData("obj.Items.Count", "Count", "obj.Items", true, false)]
	[InlineData(" Enumerable.Empty(Of Integer) ", "Empty", "Enumerable", true, true)]
	[InlineData("x.ToString()", "ToString", "x", true, false)]
	[InlineData("GetList().Count", "", "", false, false)]
	[InlineData("Count", "", "", false, false)]
	public void AReferenceSplitsAtItsLastDotIntoQualifierAndMember(string code, string member, string qualifier, bool parsed, bool generic)
	{
		QualifiedNameParser.Split(ref code, out string memberName, out string qualifierText, out bool isParsed, out bool isGeneric);
		Assert.Equal((member, qualifier, parsed, generic), (memberName, qualifierText, isParsed, isGeneric));
	}

	[Fact]
	public void AQualifiedNameStartsBeforeItsDotsWithSpacesBeforeTheParenthesisSkipped()
	{
		string code = "x = New System.Text.StringBuilder (10)";
		Assert.Equal(code.IndexOf("System"), ExpressionScanner.QualifiedNameStart(code, "System.Text.StringBuilder", code.IndexOf('(')));
	}

	[Theory]
	[InlineData("total = Sheet.Cells(1, 2) + 1", true, "total = Sheet.get_Cells(1, 2) + 1")]
	[InlineData("Sheet.Cells(1, 2) = total", true, "Sheet.set_Cells(1, 2, total)")]
	[InlineData("Sheet.Cells(1, 2) = total", false, "Sheet.get_Cells(1, 2) = total")]
	[InlineData("s = \"Sheet.Cells(1)\"", true, "s = \"Sheet.Cells(1)\"")]
	[InlineData("v = Book.Cells(1)", true, "v = Book.Cells(1)")]
	public void NamedIndexedPropertiesBecomeAccessorCalls(string code, bool isStatement, string expected)
	{
		IndexedProperty property = new IndexedProperty("Cells", "get_Cells", "set_Cells", "Lib.Sheet", 0, false, false, true);
		property.ConvertAccesses(ref code, isStatement, "Main", false);
		Assert.Equal(expected, code);
	}

	[Fact]
	public void GenericTypesAreFoundByFullOrTrailingNameAndArity()
	{
		List<LinqConversionType> types = new List<LinqConversionType> { new LinqConversionType("System.Collections.Generic.List", 1), new LinqConversionType("My.List", 0) };
		Assert.Same(types[0], GenericTypeLookup.Find("Generic.List", 1, types));
		Assert.Same(types[1], GenericTypeLookup.Find("list", 0, types));
		Assert.Null(GenericTypeLookup.Find("System.Collections.Generic.List", 0, types));
	}
}
