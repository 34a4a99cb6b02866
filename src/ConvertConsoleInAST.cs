using System;
using System.Collections.Generic;
using System.Reflection;

/*
ConvertConsoleInAST: VB ignores case, C# does not: a member of System.Console written in another case
("Console.writeLine(", "Console.ReadKEY(") gets its declared case. The pre-pass mends only "console.", WriteLine and ReadLine.
*/
internal static class ConvertConsoleInAST
{
	private static readonly List<string> ConsoleMembers = new List<string>();

	static ConvertConsoleInAST()
	{
		foreach (MemberInfo member in typeof(Console).GetMembers(BindingFlags.Public | BindingFlags.Static))
		{
			if (!(member is MethodInfo method && method.IsSpecialName) && !ConsoleMembers.Contains(member.Name))
			{
				ConsoleMembers.Add(member.Name);
			}
		}
	}

	public static void ConvertDynamicConsoleCalls(ref string line)
	{
		int index = -1;
		while ((index = _g3115._g3164(line, "Console.", index + 1, true)) > -1)
		{
			if (App.Cancelled)
			{
				return;
			}
			if (index > 0 && (char.IsLetterOrDigit(line[index - 1]) || line[index - 1] == '_'))
			{
				continue;
			}
			int start = index + "Console.".Length;
			int end = start;
			while (end < line.Length && (char.IsLetterOrDigit(line[end]) || line[end] == '_'))
			{
				end++;
			}
			string name = line.Substring(start, end - start);
			string declared = ConsoleMembers.Find(member => string.Equals(member, name, StringComparison.OrdinalIgnoreCase));
			if (declared != null && declared != name)
			{
				line = _g825._g827(line, start, name.Length, declared);
			}
		}
	}
}
