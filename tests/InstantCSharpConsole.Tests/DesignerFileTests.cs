using Xunit;

public class DesignerFileTests
{
	[Theory]
	[InlineData("C:\\Project\\Form1.Designer.vb", true)]
	[InlineData("Form1.designer.CS", true)]
	[InlineData("Designer.vb", false)]
	[InlineData("Form1.Designer.resx", false)]
	public void DesignerFileIsNamedByItsDesignerSuffixInAnyCase(string path, bool expected)
	{
		Assert.Equal(expected, DesignerFiles.IsDesignerFile(path));
	}
}
