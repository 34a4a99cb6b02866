using System.Text;

/*
Product and language settings of Instant C# (always VB to C#), and the cancel flag seen under all its names.
*/
internal static class App
{
	// source language flags (VB, C++, Java, C#)
	public const bool _g14 = true;
	public const bool _g15 = false;
	public const bool _g17 = false;
	// target language flags (VB, C#)
	public const bool _g18 = false;
	public const bool Copyright_LorriVik_g21 = true;
	// language involved on either side (VB, C++, Java, C#)
	public const bool _g23 = true;
	public const bool _g24 = false;
	public const bool _g25 = false;
	public const bool Copyright_LorriVik_g26 = true;
	// C#-source and C++-source products (default(T), std::optional)
	public const bool _g3 = false;
	public const bool Copyright_LorriVik_g11 = false;

	public static volatile bool Copyright_LorriVik_g46;

	public const string Copyright_LorriVik_g76 = "C#";
	public const string _g77 = ".vb";
	public const string _g78 = ".cs";
	public const string _g79 = ".vbproj";
	public const string _g80 = ".csproj";

	public const string ProductName = "Instant C#";
	public const string SourceLanguageName = "VB";
	public const string SourceProjectKind = "VB";
	public const string TargetLanguageName = Copyright_LorriVik_g76;
	public const string SourceProjectExtension = _g79;
	public const string TargetProjectExtension = _g80;
	public const bool SourceIsVb = _g14;
	public const bool SourceIsCSharp = _g17;
	public const bool TargetIsVb = _g18;
	public const bool VbToCSharp = _g14 && Copyright_LorriVik_g21;
	public const bool CSharpToVb = _g17 && _g18;

	public static bool CancelRequested => Copyright_LorriVik_g46;
	public static bool Cancelled => Copyright_LorriVik_g46;
	public static bool Canceled => Copyright_LorriVik_g46;
	public static bool Cancelling => Copyright_LorriVik_g46;
	public static bool IsCancelled => Copyright_LorriVik_g46;
	public static bool IsCancelling => Copyright_LorriVik_g46;
	public static bool HaltConversion => Copyright_LorriVik_g46;
	public static bool Aborted => Copyright_LorriVik_g46;
	public static bool Abort_Conversion => Copyright_LorriVik_g46;
	public static bool cancelThread => Copyright_LorriVik_g46;
	public static bool Stopping => Copyright_LorriVik_g46;
	public static bool StopRequested => Copyright_LorriVik_g46;

	// final-pass stop test: once a cancel arrives, the pass stops and keeps what it converted, marked as partial
	public static bool OptionStopConvertingTest1Success(int linesDone, StringBuilder output)
	{
		if (!Copyright_LorriVik_g46)
			return false;
		output.Append("\r\n// " + ProductName + ": conversion stopped after " + linesDone + " lines.");
		return true;
	}
}
