/// <summary>
/// Decides whether the converted code uses WPF. DetectWpfUsage scans a source and stores the answer
/// in _usesWpf. UsesWpf returns that answer unless GlobalData.Instance._g510 is set, in which case
/// _g507 is returned instead. IsWpfWindowBase checks UsesWpf, so a scan must run before that check
/// for its result to count.
/// </summary>
public static class CsAddMissingImports
{
	private static bool _usesWpf = false;

	internal static bool UsesWpf => !GlobalData.Instance._g510 ? _usesWpf : GlobalData.Instance._g507;

	internal static bool IsWpfWindowBase(string baseTypeName)
	{
		return baseTypeName.Length > 0 && UsesWpf && (baseTypeName == "Window" || baseTypeName == "System.Windows.Window" || baseTypeName == "Control" || baseTypeName == "System.Windows.Controls.Control" || baseTypeName == "ContentControl" || baseTypeName == "System.Windows.Controls.ContentControl");
	}

	public static void DetectWpfUsage(string code)
	{
		bool mentionsSystem = code.Contains("System.");
		// Only an "Imports System" line ending in CR LF lets a bare "Windows" count in the second
		// search.
		bool importsSystem = code.Contains("Imports System\r\n");
		_usesWpf = ReferencesWpf(code, mentionsSystem, importsSystem);
	}

	private static bool ReferencesWpf(string code, bool mentionsSystem, bool importsSystem = false)
	{
		if (mentionsSystem)
		{
			int fullIndex = -1;
			// The first "System.Windows" that does not begin "System.Windows.Forms" makes the
			// answer true, so "System.Windows.Forms" alone gives false.
			while ((fullIndex = CodeSearch.IndexOfText(code, "System.Windows", fullIndex + 1, false)) > -1)
			{
				if (!CodeSearch.TextStartsAt(code, fullIndex, "System.Windows.Forms", false, false))
					return true;
			}
		}
		if (importsSystem)
		{
			int shortIndex = -1;
			while ((shortIndex = CodeSearch.IndexOfText(code, "Windows", shortIndex + 1, false)) > -1)
			{
				if (!CodeSearch.TextStartsAt(code, shortIndex, "Windows.Forms", false, false))
					return true;
			}
		}
		return false;
	}
}
