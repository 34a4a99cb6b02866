using System.Collections.Generic;
using System.Linq;
using System.Text;
using Xunit;

public class ProjectImportsListedOnceTests
{
	[Theory] // a project-level import the file already has is not listed again (LF or CRLF source); with nothing left to list, no note
	[InlineData("\n")]
	[InlineData("\r\n")]
	public void ImportTheFileHasIsNotListedAndNoEmptyNote(string newLine)
	{
		string project = "<Project Sdk=\"Microsoft.NET.Sdk\">\r\n<ItemGroup>\r\n<Import Include=\"System\" />\r\n<Import Include=\"System.Linq\" />\r\n</ItemGroup>\r\n</Project>";
		GlobalData.Instance.ConvertProjectFileContents("p3", ref project, false, new List<string>());
		string source = string.Join(newLine, GlobalData.Instance.ProjectImports.Select(n => "Imports " + n)) + newLine + "Module M" + newLine;
		StringBuilder output = new StringBuilder();
		bool added = false;
		GlobalData.Instance.AppendProjectImports(source, output, false, ref added);
		Assert.NotEmpty(GlobalData.Instance.ProjectImports);
		Assert.Equal("", output.ToString());
	}

}
