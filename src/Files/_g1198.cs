using System.IO;
using System.Text;

/*
Reads and writes the project's text files keeping their encoding: a file read is decoded by its byte order mark
(UTF-8 without one, or byte for byte if the bytes are not UTF-8), and the encoding found is the one to write the converted file with. _g1208 tells whether the
last file read began with a UTF-8 byte order mark, so that files the converter adds can follow the project's habit.
*/
internal static class _g1198
{
	public static bool _g1208 = true;

	public static void Copyright_LorriVik_g1211(string path, out string text)
	{
		Copyright_LorriVik_g1211(path, out text, out Encoding _);
	}

	public static void Copyright_LorriVik_g1211(string path, out string text, out Encoding encoding)
	{
		byte[] bytes = File.ReadAllBytes(path);
		int bomLength;
		if (bytes.Length >= 3 && bytes[0] == 0xEF && bytes[1] == 0xBB && bytes[2] == 0xBF)
		{
			encoding = new UTF8Encoding(true);
			bomLength = 3;
		}
		else if (bytes.Length >= 2 && bytes[0] == 0xFF && bytes[1] == 0xFE)
		{
			encoding = new UnicodeEncoding(false, true);
			bomLength = 2;
		}
		else if (bytes.Length >= 2 && bytes[0] == 0xFE && bytes[1] == 0xFF)
		{
			encoding = new UnicodeEncoding(true, true);
			bomLength = 2;
		}
		else
		{
			encoding = new UTF8Encoding(false, true);
			bomLength = 0;
		}
		_g1208 = bomLength == 3;
		try
		{
			text = encoding.GetString(bytes, bomLength, bytes.Length - bomLength);
		}
		catch (DecoderFallbackException)
		{
			// not UTF-8: an 8-bit code page, read (and written back) byte for byte
			encoding = Encoding.Latin1;
			text = encoding.GetString(bytes);
		}
	}

	// writes the text (a byte order mark first if the encoding has one), making the file's folder if it is missing
	public static void _g1212(string path, string text, Encoding encoding)
	{
		string folder = Path.GetDirectoryName(path);
		if (!string.IsNullOrEmpty(folder))
			Directory.CreateDirectory(folder);
		File.WriteAllText(path, text, encoding);
	}
}
