using System.Collections.Generic;
using Xunit;

/* Rules of the declaration types: reference matching (_g2142), declared types (_g4513, _g765) and #If conditions (_g2384). */
[Collection("TypeContext")]
public class DeclarationTests
{
	private static readonly _g370 TwoOptional = new _g370("Foo", true, false, false, 3, 1, false, false, false);

	[Theory]
	[InlineData("x = a(1).b.Foo(2)", "a(1).b")]
	[InlineData("x = Foo(2)", "")]
	public void QualifierIsTheExpressionBeforeTheDot(string text, string qualifier)
	{
		Assert.Equal(qualifier, _g2142._g2153(text, text.IndexOf("Foo")));
	}

	[Theory]
	[InlineData("y = Me.Foo(1, 2)", true)]
	[InlineData("Dim Foo As Integer", false)]
	[InlineData("Bar(Foo:=1)", false)]
	[InlineData("s = \"Foo(1)\"", false)]
	[InlineData("y = Foo()", false)]
	[InlineData("y = Foo(1, 2, 3, 4)", false)]
	[InlineData("y = other.Foo(1)", false)]
	[InlineData("y = Form1.Foo(1)", true)]
	public void OnlyReferencesInScopeThatFitTheSignatureMatch(string text, bool expected)
	{
		bool found = _g2142._g2150(text, "Foo", text.IndexOf("Foo"), TwoOptional, out string qualifier, out _, out _, out _);
		Assert.Equal(expected, found && _g2142._g2154(text, "Foo", text.IndexOf("Foo"), Scope.ClassLevel, false, "Root.Form1", 0, null, qualifier, "Form1", TwoOptional, false, CodeOrigin.UserCode, null, false, false, false, false));
	}

	[Fact]
	public void ReferenceExtentTakesQualifierAndTypeArgumentsOfAGenericMethod()
	{
		string text = "x = obj.Get(Of Integer)(1)";
		_g370 generic = new _g370("Get", true, false, false, 1, 1, false, false, false) { IsGeneric = true };
		Assert.True(_g2142._g2150(text, "Get", 8, generic, out string qualifier, out int start, out int end, out string typeArguments));
		Assert.Equal(("obj", 4, 23, "(Of Integer)"), (qualifier, start, end, typeArguments));
		Assert.False(_g2142._g2150(text, "Get", 8, TwoOptional, out _, out _, out _, out _));
	}

	[Theory]
	[InlineData("x.@name = value & \"a\"", true, "value & \"a\"")]
	[InlineData("If x.@name = value Then", false, "")]
	public void AssignedValueIsFoundOnlyForTheStatementTarget(string line, bool assigned, string value)
	{
		Assert.Equal(assigned, _g2142.Copyright_LorriVik_g2151(line, "@name", line.IndexOf("@name"), out string found, out _));
		Assert.Equal(value, found);
	}

	[Theory]
	[InlineData("a(i) = b", "", "", "a[i] = b")]
	[InlineData("a(i) = b", "List", "(Of Integer)", "a[i] = b")]
	[InlineData("a(i) = b", "Widget", "", "a(i) = b")]
	[InlineData("a() = b", "List", "(Of Integer)", "a() = b")]
	public void ArgumentListAfterAnIndexedTypeBecomesAnIndex(string text, string typeName, string typeArguments, string expected)
	{
		_g4513 type = typeName.Length == 0 ? new _g4513("Integer", "", "()", false, new _g765(), true) : new _g4513(typeName, typeArguments, "", false, new _g765(), true);
		int start = 0;
		int end = 1;
		_g4513.ApplyConversion(type, ref text, ref start, ref end, out bool changed);
		Assert.Equal(expected, text);
		Assert.Equal(expected.Contains("["), changed);
	}

	[Fact]
	public void TypeParameterIndexesCountEnclosingTypesAndTheMemberHeader()
	{
		TypeContext._g3835._g803(false, "a.vb");
		TypeContext._g3835._g4188("Outer", new List<string> { "K" }, null, TypeKind.ClassType, 1, false, "");
		TypeContext._g3835._g4188("Inner", new List<string> { "T", "U" }, null, TypeKind.ClassType, 2, false, "");
		TypeContext._g3835.Copyright_LorriVik_g2376("Public Function Map(Of In V, W)(x As U) As W");
		Assert.Equal((2, -1), (new _g765("U", "")._g688, new _g765("U", "").Copyright_LorriVik_g766));
		Assert.Equal((-1, 1), (new _g765("W", "")._g688, new _g765("W", "").Copyright_LorriVik_g766));
		Assert.Equal(-1, new _g765("U", "(Of Integer)")._g688);
	}

	[Fact]
	public void IfBlocksGiveTheConditionOfTheCurrentBranch()
	{
		_g2384 tracker = new _g2384();
		tracker._g2395("#If DEBUG Then");
		Assert.Equal("DEBUG", tracker._g2394);
		tracker._g2395("  #If Not TRACE AndAlso VER = 2 Then");
		Assert.Equal("DEBUG && (!TRACE && VER == 2)", tracker._g2394);
		tracker._g2395("#Else");
		Assert.Equal("DEBUG && !(!TRACE && VER == 2)", tracker._g2394);
		tracker._g2395("#End If");
		tracker._g2395("#ElseIf X Then");
		Assert.Equal("!DEBUG && X", tracker._g2394);
		tracker._g2395("#End If");
		Assert.Equal("", tracker._g2394);
	}

	private sealed class Processor : StatementProcessorBase
	{
		public void Push(string text, params string[] lines)
		{
			States.Push(new ProcessingState(text, lines, StatementKind.Other, false, null));
			RebuildLookups();
			RefreshScope();
		}
	}

	[Fact]
	public void StateLinesAreNumberedOutermostFirstAndACloneKeepsItsOwnStates()
	{
		Processor processor = new Processor();
		processor.Push("Outer", "K");
		StatementProcessorBase copy = processor.Clone;
		processor.Push("Inner", "T", "U");
		Assert.Equal(("U", "Outer.Inner"), (processor.GetLineText(2), processor.ScopeText));
		Assert.Equal(("", "Outer"), (copy.GetLineText(1), copy.ScopeText));
	}
}

/* Option Strict Off: a value assigned to a typed variable or field takes the conversion VB makes implicitly to its type (TypeConversionAdjuster). */
[Collection("Console")]
public class ImplicitConversionTests
{
	[Theory]
	[InlineData("Dim a As DayOfWeek = 1", "DayOfWeek a = (DayOfWeek)1;")]
	[InlineData("Dim m As Decimal = 5.5", "decimal m = 5.5M;")]
	public void AssignedValueTakesTheVariablesType(string declaration, string expected)
	{
		var code = new CsFormattedCode("Module M\r\n    Sub Main()\r\n        " + declaration + "\r\n    End Sub\r\nEnd Module\r\n", false, "t.vb");
		code.Convert();
		Assert.Contains(expected, code.ConvertedCode);
	}

	// a Char converts to a declared integer by itself; a 'var' takes the value's own type, so its conversion stays
	[Theory]
	[InlineData("int code = System.Convert.ToInt32('A')", "int code = 'A'")]
	[InlineData("var code = System.Convert.ToInt32('A')", "var code = System.Convert.ToInt32('A')")]
	public void CharToIntegerConversionStaysForAVar(string line, string expected)
	{
		int start = line.IndexOf("code"), end = start + "code".Length;
		new TypeConversionAdjuster("int", "", "").AdjustAssignment(ref line, ref start, ref end);
		Assert.Equal(expected, line);
	}
}
