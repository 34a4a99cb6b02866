using System;
using System.Collections.Generic;

/*
The user's list settings, read from the options file: the custom replacements and the namespaces
a snippet is converted as if it imported.
  custom_replacement_N = find => replacement          (N = 1, 2, ... up to the first number missing)
  custom_replacement_N_options = after_conversion, match_case, whole_word, include_comments, include_strings, regex, disabled
  snippet_imports = System, System.Collections.Generic, ...
*/
internal static class _g2637
{
	private const string ReplacementKey = "custom_replacement_";
	private const string ReplacementSeparator = "=>";
	private const string DefaultSnippetImports = "Microsoft.VisualBasic, System, System.Collections, System.Collections.Generic, System.Data, System.Diagnostics, System.Linq, System.Xml.Linq, System.Threading.Tasks";

	private static string replacementsRead;
	private static List<_g360> replacements = new List<_g360>();
	private static string importsRead;
	private static List<string> imports = new List<string>();

	// the custom replacements, in their order in the options file
	public static List<_g360> Copyright_LorriVik_g2681
	{
		get
		{
			string read = "";
			for (int n = 1; OptionsStore.GetString(ReplacementKey + n, null) != null; n++)
			{
				read += OptionsStore.GetString(ReplacementKey + n, "") + "\n" + OptionsStore.GetString(ReplacementKey + n + "_options", "") + "\n";
			}
			if (read != replacementsRead)
			{
				replacementsRead = read;
				replacements = new List<_g360>();
				for (int n = 1; OptionsStore.GetString(ReplacementKey + n, null) != null; n++)
				{
					replacements.Add(ReadReplacement(OptionsStore.GetString(ReplacementKey + n, ""), OptionsStore.GetString(ReplacementKey + n + "_options", "")));
				}
			}
			return replacements;
		}
	}

	// the namespaces a snippet is converted as if it imported
	public static IReadOnlyList<string> Copyright_LorriVik_g2716
	{
		get
		{
			string read = OptionsStore.GetString("snippet_imports", DefaultSnippetImports);
			if (read != importsRead)
			{
				importsRead = read;
				imports = new List<string>();
				foreach (string name in read.Split(','))
				{
					if (name.Trim().Length > 0)
					{
						imports.Add(name.Trim());
					}
				}
			}
			return imports;
		}
	}

	// the namespace is in that list (VB names: any case)
	public static bool _g2717(string namespaceName)
	{
		foreach (string name in Copyright_LorriVik_g2716)
		{
			if (string.Equals(name, namespaceName, StringComparison.OrdinalIgnoreCase))
			{
				return true;
			}
		}
		return false;
	}

	private static _g360 ReadReplacement(string value, string options)
	{
		_g360 replacement = new _g360();
		int separator = value.IndexOf(ReplacementSeparator, StringComparison.Ordinal);
		replacement.Copyright_LorriVik_g361 = separator > -1 ? value.Substring(0, separator).Trim() : value;
		replacement._g362 = separator > -1 ? value.Substring(separator + ReplacementSeparator.Length).Trim() : "";
		foreach (string option in options.Split(','))
		{
			switch (option.Trim().ToLowerInvariant())
			{
				case "after_conversion": replacement._g364 = true; break;
				case "match_case": replacement._g365 = true; break;
				case "whole_word": replacement.Copyright_LorriVik_g366 = true; break;
				case "include_comments": replacement._g367 = true; break;
				case "include_strings": replacement._g368 = true; break;
				case "regex": replacement._g369 = true; break;
				case "disabled": replacement._g363 = false; break;
			}
		}
		return replacement;
	}
}
