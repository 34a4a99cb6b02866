using System.IO;
using System.Text;

/*
A file of a project conversion (VBProjectConverter): its code as the passes change it, its encoding, where it
comes from and the name and path it is written under.
*/
internal sealed class SourceFile
{
	public SourceFile(string code, Encoding fileEncoding, string sourceFilePath, string targetFileName)
	{
		Code = code;
		FileEncoding = fileEncoding;
		SourceFilePath = sourceFilePath;
		TargetFileName = targetFileName;
	}

	public string Code { get; private set; }

	public Encoding FileEncoding { get; }

	public string SourceFilePath { get; }

	public string SourceFileName => Path.GetFileName(SourceFilePath);

	public string TargetFileName { get; }

	public string TargetFilePath => ConversionSession.Current.GetTargetFilePath(TargetFileName);

	public void SetCode(string code)
	{
		Code = code;
	}
}
