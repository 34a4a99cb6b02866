using System.Text;
using Xunit;

/* Rules of the helpers the class-end code of the main pass (PrineFenoraryFlagProcessor) uses: #Const lines, doc comment starters. */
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
}
