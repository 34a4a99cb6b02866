using System.Linq;
using System.Text;
using Xunit;

// The Select Case look-ahead's line converters, the statement tokenizer and the notes kept around a nested conversion.
[Collection("Console")]
public class VBLineConversionTests
{
	[Theory]
	[InlineData("Case a AndAlso b OrElse c", "Case a && b || c")]
	[InlineData("Case x Mod 2, Not y", "Case x % 2, !y")]
	[InlineData("Case Is <> 5", "Case Is != 5")]
	[InlineData("Case Is = Band", "Case Is = Band")]
	[InlineData("Case \"And\" Or s", "Case \"And\" | s")]
	public void OperatorsBecomeCSharpAsWholeWordsOutsideLiterals(string line, string expected)
	{
		VBConversion_Operators.Converter.Convert_Line(ref line, true);
		Assert.Equal(expected, line);
	}

	[Theory]
	[InlineData("Case Nothing, True, Me", "Case null, true, this")]
	[InlineData("Case x.Me, \"Nothing\", Nothingness", "Case x.Me, \"Nothing\", Nothingness")]
	public void ValueKeywordsBecomeCSharpOnlyAsUnqualifiedWordsOutsideLiterals(string line, string expected)
	{
		VBConversion_Keywords.Converter.Convert_Line(ref line, true);
		Assert.Equal(expected, line);
	}

	[Theory]
	[InlineData("obj.GetValue(1) + 2", true)]
	[InlineData("(a + b) * 2", false)]
	[InlineData("\"f(x)\" & s", false)]
	public void MethodCallIsANameDirectlyBeforeAnOpeningParenOutsideLiterals(string expression, bool expected)
	{
		Assert.Equal(expected, VBConversion_Operators.Converter.Contains_Method_Call(expression));
	}

	[Fact]
	public void TokenizerKeepsDoubledQuotesInOneLiteralAndOffsetsPositions()
	{
		var tokens = SymbolTable.Current.Tokenize("x = \"a\"\"b\"(12)", "line", 10);

		Assert.Equal(new[] { "x", "=", "\"a\"\"b\"", "(", "12", ")" }, tokens.Select(t => t.Text));
		Assert.Equal(Token.TokenKind.StringLiteral, tokens[2].Kind);
		Assert.Equal(Token.TokenKind.Number, tokens[4].Kind);
		Assert.Equal(14, tokens[2].Position);
	}

	[Fact]
	public void OutputBufferKeepsTheOuterLineNotesAndDropsTheNestedOnes()
	{
		var buffer = new _g4383.PendingNotes();
		var output = new StringBuilder();
		ConversionNotesManager._g2189();
		ConversionNotesManager._g2198(ConversionNoteKind.Task, "outer");

		buffer.Save();
		Assert.False(ConversionNotesManager.TakeQueued().Any());
		ConversionNotesManager._g2198(ConversionNoteKind.Task, "nested");
		buffer.Restore();

		ConversionNotesManager._g2190(output);
		Assert.Equal("// TODO TASK: outer", output.ToString());
	}
}
