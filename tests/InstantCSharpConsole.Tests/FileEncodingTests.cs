using System.IO;
using System.Text;
using Xunit;

/* Rules of the project-level helpers: reading and writing files in their own encoding (_g1198), and what the project's kind changes (_g3709). */
public class FileEncodingTests
{
	[Theory]
	[InlineData(new byte[] { 0xEF, 0xBB, 0xBF, 0x41, 0xC3, 0xA9 }, "Aé", 3, true)]
	[InlineData(new byte[] { 0xFF, 0xFE, 0x41, 0x00 }, "A", 2, false)]
	[InlineData(new byte[] { 0x41, 0xC3, 0xA9 }, "Aé", 0, false)]
	[InlineData(new byte[] { 0x41, 0xE9 }, "Aé", 0, false)]
	public void FileIsReadByItsByteOrderMarkAndWrittenBackTheSame(byte[] bytes, string text, int bomLength, bool hadUtf8Bom)
	{
		string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		string source = Path.Combine(folder, "a.vb");
		string target = Path.Combine(folder, "out", "a.cs");
		Directory.CreateDirectory(folder);
		try
		{
			File.WriteAllBytes(source, bytes);
			_g1198.Copyright_LorriVik_g1211(source, out string read, out Encoding encoding);
			Assert.Equal(text, read);
			Assert.Equal(bomLength, encoding.GetPreamble().Length);
			Assert.Equal(hadUtf8Bom, _g1198._g1208);

			_g1198._g1212(target, read, encoding);
			Assert.Equal(bytes, File.ReadAllBytes(target));
		}
		finally
		{
			Directory.Delete(folder, true);
		}
	}

	[Theory]
	[InlineData("Default.aspx.vb", true)]
	[InlineData("Site.Master.designer.vb", true)]
	[InlineData("Header.ascx.vb", true)]
	[InlineData("Global.asax.vb", false)]
	[InlineData("aspx.vb", false)]
	public void WebFormCodeFilesAreKnownByThePageKindBeforeTheirExtension(string fileName, bool isWebForm)
	{
		Assert.Equal(isWebForm, _g3709.Copyright_LorriVik_g3716(fileName));
	}

	[Fact]
	public void OnlyTheVBProjectTypeGuidBecomesCSharp()
	{
		string line = "<ProjectTypeGuids>{349c5851-65df-11da-9384-00065b846f21};{f184b08f-c81c-45f6-a57f-5abd9991f28f}</ProjectTypeGuids>";
		_g3709._g3722(ref line);
		Assert.Equal("<ProjectTypeGuids>{349c5851-65df-11da-9384-00065b846f21};{FAE04EC0-301F-11D3-BF4B-00C04F79EFBC}</ProjectTypeGuids>", line);
	}

	[Fact]
	public void PageDirectiveGetsCSharpLanguageAndCodeFileButPageTextStays()
	{
		string page = "<%@ Page Language=\"vb\" AutoEventWireup=\"false\" CodeBehind=\"Default.aspx.vb\" Inherits=\"App._Default\" %>\r\n<p>Language=\"VB\" file.vb</p>";
		_g3709._g3723(ref page);
		Assert.Equal("<%@ Page Language=\"C#\" AutoEventWireup=\"false\" CodeBehind=\"Default.aspx.cs\" Inherits=\"App._Default\" %>\r\n<p>Language=\"VB\" file.vb</p>", page);
	}
}
