/*
 * Tracks Option Strict, Infer and Compare for Visual Basic code in static fields shared by every
 * caller. There are two levels: values from Option statements in the code, held in the user
 * fields, override values from project file lines, held in the file fields, and both override
 * defaults. ProcessProjectFileLine and ProcessOptionStatement fill the two levels, and each reset
 * method clears one level, so values carry over until a reset is called.
 */
using System;

/*
This class holds the information about whether or not Option Strict and/or Option Infer are on or off
in a Visual Basic file.
*/
public static class VbOptionSettings
{
	private static bool? fileOptionStrict;
	private static bool? fileOptionInfer;
	private static bool? fileOptionCompareText;
	private static bool? userOptionStrict;
	private static bool? userOptionInfer;
	private static bool? userOptionCompareText;

	/// <summary>
	/// With neither level set, returns the snippet default when default options are in use, and
	/// otherwise false.
	/// </summary>
	internal static bool OptionStrict
	{
		get
		{
			if (userOptionStrict != null)
				return (bool)userOptionStrict;
			if (fileOptionStrict != null)
				return (bool)fileOptionStrict;
			if (ConsoleSettings.UseDefaultOptions)
				return Options.ConversionOptions.AssumeOptionStrictOnForSnippets;
			_ = ProjectConverter.Instance.Copyright_LorriVik_g506;
			return false;
		}
	}

	/// <summary>
	/// Falls back like OptionStrict, except that the last fallback is true when a project converter
	/// flag is set.
	/// </summary>
	internal static bool OptionInfer
	{
		get
		{
			if (userOptionInfer != null)
				return (bool)userOptionInfer;
			if (fileOptionInfer != null)
				return (bool)fileOptionInfer;
			if (ConsoleSettings.UseDefaultOptions)
				return Options.ConversionOptions.AssumeOptionInferOnForSnippets;
			if (ProjectConverter.Instance.Copyright_LorriVik_g506)
				return true;
			else
				return false;
		}
	}

	internal static bool OptionCompareText
	{
		get
		{
			if (userOptionCompareText != null)
				return (bool)userOptionCompareText;
			return fileOptionCompareText != null && (bool)fileOptionCompareText;
		}
	}

	/// <summary>
	/// Lines are trimmed and then matched by an opening tag at the start or a closing tag at the
	/// end. &lt;OptionStrict&gt;On&lt;/OptionStrict&gt; gives true, and
	/// &lt;OptionStrict&gt;Off&lt;/OptionStrict&gt; gives false because neither &gt;On nor On&lt;
	/// occurs in it. Option Explicit lines are recognized but not stored.
	/// </summary>
	public static void ProcessProjectFileLine(string line, out bool isOptionLine)
	{
		line = line.Trim();
		if (TextHelper.StartsWith(line, "<OptionStrict") || TextHelper.EndsWith(line, "OptionStrict>"))
		{
			fileOptionStrict = (TextHelper.IndexOf(line, ">On") > -1 || TextHelper.IndexOf(line, "On<") > -1);
			isOptionLine = true;
			return;
		}
		if (TextHelper.StartsWith(line, "<OptionInfer") || TextHelper.EndsWith(line, "OptionInfer>"))
		{
			fileOptionInfer = (TextHelper.IndexOf(line, ">On") > -1 || TextHelper.IndexOf(line, "On<") > -1);
			isOptionLine = true;
			return;
		}
		if (TextHelper.StartsWith(line, "<OptionCompare") || TextHelper.EndsWith(line, "OptionCompare>"))
		{
			fileOptionCompareText = (TextHelper.IndexOf(line, ">Text") > -1 || TextHelper.IndexOf(line, "Text<") > -1);
			isOptionLine = true;
			return;
		}

		if (TextHelper.StartsWith(line, "<OptionExplicit") || TextHelper.EndsWith(line, "OptionExplicit>"))
		{
			isOptionLine = true;
			return;
		}

		isOptionLine = false;
	}

	internal static string CompareMethod
	{
		get
		{
			if (OptionCompareText)
				return "Microsoft.VisualBasic.CompareMethod.Text";
			return "Microsoft.VisualBasic.CompareMethod.Binary";
		}
	}

	/// <summary>
	/// Resets the information about Option Strict and Option Infer from the previous file.
	/// </summary>
	internal static void ResetFileOptions()
	{
		fileOptionStrict = null;
		fileOptionInfer = null;
		fileOptionCompareText = null;
	}

	/// <summary>
	/// Resets the information about Option Strict and Option Infer set by the user.
	/// </summary>
	internal static void ResetUserOptions()
	{
		userOptionStrict = null;
		userOptionInfer = null;
		userOptionCompareText = null;
	}

	/// <summary>
	/// Returns true for recognized Option Strict, Infer, Explicit and Compare lines. Only Option
	/// Strict On or Option Infer On exactly, ignoring case and surrounding spaces, sets true; any
	/// other text sets false. A non-blank line that is not an Option statement sets hasOtherCode,
	/// which is never cleared here.
	/// </summary>
	internal static bool ProcessOptionStatement(string line, ref bool hasOtherCode)
	{
		if (CodeText.StartsWithKeyword(line, 0, "Option", true, true))
		{
			if (CodeText.StartsWithKeyword(line, 0, "OPTION STRICT", true, false))
			{
				if (string.Equals(line.Trim(), "OPTION STRICT ON", StringComparison.OrdinalIgnoreCase))
					userOptionStrict = true;
				else
					userOptionStrict = false;
				return true;
			}
			if (CodeText.StartsWithKeyword(line, 0, "OPTION INFER", true, false))
			{
				if (string.Equals(line.Trim(), "OPTION INFER ON", StringComparison.OrdinalIgnoreCase))
					userOptionInfer = true;
				else
					userOptionInfer = false;
				return true;
			}
			if (CodeText.StartsWithKeyword(line, 0, "OPTION EXPLICIT", true, false) || CodeText.StartsWithKeyword(line, 0, "OPTION INFER", true, false))
				return true;
			if (CodeText.StartsWithKeyword(line, 0, "OPTION COMPARE", true, false))
			{
				// Compare is Text when TEXT appears as code anywhere in the line, and Binary
				// otherwise.
				if (CodeText.IndexOfCode(line, "TEXT", 0, false) > -1)
					userOptionCompareText = true;
				else
					userOptionCompareText = false;
				return true;
			}
		}
		else if (line.Trim().Length > 0)
			hasOtherCode = true;

		return false;
	}
}
