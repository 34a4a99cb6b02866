using System.Collections.Generic;
using System.Text;
using Xunit;

/* Rules of the helpers the class-end code of the main pass (PrineFenoraryFlagProcessor) uses: #Const lines, doc comment starters, the statement owning a brace. */
public class ClassEndTests
{
	[Theory]
	[InlineData("#Const DEBUG = True", "#define DEBUG", true)]
	[InlineData("#define DEBUG", "#define DEBUG", true)]
	[InlineData("#if DEBUG", "#if DEBUG", false)]
	public void ConditionalConstantsTakeOnlyConstantLines(string line, string expected, bool taken)
	{
		Assert.Equal(taken, ConditionalConstants.TryConvert(ref line));
		Assert.Equal(expected, line);
	}

	[Fact]
	public void DocCommentStartersConvertedOnlyInTrailingComments()
	{
		var output = new StringBuilder("\t'''kept: above code\r\n\tint x;\r\n\t''' <summary>\r\n\t'''' plain");
		CommentProcessor.ConvertDocumentationCommentStarters(output, "\t");
		Assert.Equal("\t'''kept: above code\r\n\tint x;\r\n\t/// <summary>\r\n\t'''' plain", output.ToString());
	}

	[Theory]
	[InlineData(new[] { "class A", "{", "", "x" }, 3, 0)]
	[InlineData(new[] { "void F() {", "y", "x" }, 2, 0)]
	[InlineData(new[] { "y", "x" }, 1, -1)]
	public void StatementAboveBraceIsTheBraceOwner(string[] lines, int index, int expected)
	{
		Assert.Equal(expected, ClassValidator.FindStatementAboveBrace(new List<string>(lines), index));
	}
}
