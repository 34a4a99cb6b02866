using System.Collections.Generic;
using System.Text;

/* StatementHelper: the statement around a member reference that MemberConversionInfo rewrites: where the argument list opens,
   the C# array suffix, the block the statement opens, a type in its parts (OperandScanner), and the lines a temporary variable for a
   ByRef argument needs: its declaration before the statement and the assignment back after it. */
internal static class StatementHelper
{
	public static int FindOpenParenthesis(string code, int index, string name) => OperandScanner.Copyright_LorriVik_g2526(code, index, name, out string _);

	public static string GetArraySuffix(string arraySuffix) => OperandScanner._g2563(arraySuffix);

	public static BlockKind GetStatementKind(string code, bool checkBlock) => OperandScanner._g2568(code, checkBlock);

	public static void SplitTypeName(string typeName, out string baseType, out string typeArguments, out string arraySuffix) => OperandScanner._g2528(typeName, out baseType, out typeArguments, out arraySuffix);

	// writes the declaration on its own line before the statement, into the output written so far (a comment, if any, after it);
	// nothing may stand between the "}" of the previous branch and an "else if": there the "}" is written now, the branch becomes
	// "else" with a block holding the declaration and the "if", and the block's "}" is added as a line after the "End If" of the chain;
	// addedBlock: the statement opens one block more than before
	public static void InsertBefore(ref string line, BlockKind kind, StringBuilder output, string declaration, List<string> lines, int lineIndex, ref bool closeBracket, out bool addedBlock, string comment)
	{
		string indent = _g3115.Copyright_LorriVik_g3136(line);
		string text = comment.Length > 0 ? declaration + " " + CommentMarkers.Copyright_LorriVik_g301 + comment : declaration;
		addedBlock = kind == BlockKind.ElseIfBlock;
		if (!addedBlock)
		{
			output.Append("\r\n" + indent + text);
			return;
		}
		if (closeBracket)
		{
			output.Append("\r\n" + indent + "}");
			closeBracket = false;
		}
		output.Append("\r\n" + indent + "else\r\n" + indent + "{\r\n" + indent + GeneratedCodeConstants._g3205 + text);
		line = indent + GeneratedCodeConstants._g3205 + line.TrimStart().Substring("else".Length).TrimStart();
		int end = EndOfIfChain(lines, lineIndex);
		if (end > -1)
		{
			lines.Insert(end + 1, indent + "}");
		}
	}

	// adds the statement (converted in turn by the main pass) as the line after the current one; after a block header, when
	// intoBlock, it goes into the block, one level deeper
	public static void InsertAfter(ref string line, BlockKind kind, List<string> lines, int lineIndex, string statement, ref bool addedLines, bool intoBlock)
	{
		string indent = _g3115.Copyright_LorriVik_g3136(line);
		lines.Insert(lineIndex + 1, (intoBlock && kind != BlockKind.NoBlock ? indent + GeneratedCodeConstants._g3205 : indent) + statement);
		addedLines = true;
	}

	// the "End If" closing the If whose ElseIf is at index (nested multi-line Ifs skipped), -1 if none
	private static int EndOfIfChain(List<string> lines, int index)
	{
		int depth = 0;
		for (int i = index + 1; i < lines.Count; i++)
		{
			string code = lines[i].Trim();
			if (_g3115._g3143(code, 0, "End If", false, false))
			{
				if (depth == 0)
				{
					return i;
				}
				depth--;
			}
			else if (_g3115._g3143(code, 0, "If ", false, false) && CodeWords._g2083(code, -1).Equals("Then", System.StringComparison.OrdinalIgnoreCase))
			{
				depth++;
			}
		}
		return -1;
	}
}
