using System;
using System.Collections.Generic;

/* Constants of the generated code: the indent unit, names the converter gives to what it adds (temporary variables, the instance-data initializer, a class with no name). */
internal static class GeneratedCodeConstants
{
	public const string _g3205 = "\t";
	// what a line gains inside the root namespace added to each file: one level of the converted lines' own unit (4 spaces, as they keep the VB indentation)
	public const string RootNamespaceIndent = "    ";
	public const string _g3210 = "InitializeInstanceData";
	private const string TempNameBase = NamingConventions.GeneratedPrefix;
	private static int tempNameCount;
	private static readonly HashSet<string> namesInSource = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
	public const string Copyright_LorriVik_g3226 = "DorbevoUnknownClass";

	// the next temporary variable name ("tempVar", "tempVar2", ...), skipping names the source itself uses
	public static string _g3218
	{
		get
		{
			string name;
			do
			{
				tempNameCount++;
				name = tempNameCount == 1 ? TempNameBase : TempNameBase + tempNameCount;
			}
			while (namesInSource.Contains(name));
			return name;
		}
	}

	// starts the temporary names over (each generated method has its own)
	public static void _g3219() => tempNameCount = 0;

	// notes the source's own identifiers that look like temporary names, so none is generated twice
	public static void _g3220(ref string line)
	{
		int index = -1;
		while ((index = line.IndexOf(TempNameBase, index + 1, StringComparison.OrdinalIgnoreCase)) > -1)
		{
			if (index > 0 && (char.IsLetterOrDigit(line[index - 1]) || line[index - 1] == '_'))
			{
				continue;
			}
			int end = index + TempNameBase.Length;
			while (end < line.Length && char.IsDigit(line[end]))
			{
				end++;
			}
			if (end == line.Length || !(char.IsLetter(line[end]) || line[end] == '_'))
			{
				namesInSource.Add(line.Substring(index, end - index));
			}
		}
	}
}
