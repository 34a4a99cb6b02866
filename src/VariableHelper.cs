using System.Collections.Generic;

/* VariableHelper: the names VariableDeclarationConverter gives to the declaration helpers of the symbol pass (_g3569). */
internal static class VariableHelper
{
	public static string GetVariableName(string declaration) => _g3569._g3583(declaration);

	public static bool TryFindFirstUsage(List<string> lines, int lineIndex, string name, out int usageLineIndex, out string assignedValue, out bool hasSkippedLines) => _g3569._g3638(lines, lineIndex, name, out usageLineIndex, out assignedValue, out hasSkippedLines);

	public static bool IsMemberAccess(string line, string name) => _g3569._g3644(line, name);

	public static string GetTypeFromTypeCharacter(string declaration, int equalsIndex) => _g3569._g3639(declaration, equalsIndex);
}
