using System;
using System.Collections.Generic;
using System.Text;

/*
On Error GoTo of the method being converted. When the method (or accessor) has one "On Error GoTo label" at the
level of its body and the label follows at that level, the statements between become a try block whose catch
jumps to the label; otherwise _g3462 stays false and the main pass notes the statement as not converted.
*/
internal sealed class _g3458
{
	private string label = "";
	private string indent = "";
	private bool insideTry;
	private bool tryClosed;

	// the method's On Error GoTo can become try/catch
	public bool _g3462 { get; private set; }

	// start of a method or accessor: scans its body (after the lines inserted up to insertIndex) for the On Error GoTo and its label
	public void _g3464(List<string> lines, int lineIndex, ref int insertIndex, string bodyIndentation, bool isProperty)
	{
		Clear();
		string target = "";
		for (int i = Math.Max(lineIndex, insertIndex) + 1; i < lines.Count; i++)
		{
			string text = lines[i].Trim();
			if (IsEnd(text, isProperty))
				break;
			int level = lines[i].Length - lines[i].TrimStart().Length;
			if (text.StartsWith("On Error ", StringComparison.OrdinalIgnoreCase))
			{
				if (target.Length > 0)
					return; // a second On Error before the label
				target = text.Substring("On Error ".Length).Trim();
				if (!target.StartsWith("GoTo ", StringComparison.OrdinalIgnoreCase) || level != bodyIndentation.Length)
					return;
				target = target.Substring("GoTo ".Length).Trim();
				if (target.Length == 0 || target == "0" || target == "-1")
					return;
			}
			else if (target.Length > 0 && level <= bodyIndentation.Length && string.Equals(text, target + ":", StringComparison.OrdinalIgnoreCase))
			{
				label = target;
				_g3462 = true;
				return;
			}
		}
	}

	// the On Error GoTo statement: opens the try block; one met after the label (e.g. On Error GoTo 0 in the handler) is dropped
	public void Copyright_LorriVik_g3466(ref string line)
	{
		string text = line.Trim();
		if (!insideTry && !tryClosed && label.Length > 0 && text.EndsWith(" " + label, StringComparison.OrdinalIgnoreCase))
		{
			indent = line.Substring(0, line.Length - line.TrimStart().Length);
			line = indent + "try\r\n" + indent + "{";
			insideTry = true;
		}
		else
			line = "";
	}

	// a label line: the On Error label closes the try block with a catch that jumps to it
	public void _g3467(StringBuilder output, string labelName, out bool handled)
	{
		handled = insideTry && string.Equals(labelName.Trim(), label, StringComparison.OrdinalIgnoreCase);
		if (handled)
		{
			output.Append("\r\n" + indent + "}\r\n" + indent + "catch\r\n" + indent + "{\r\n" + indent + "\tgoto " + label + ";\r\n" + indent + "}");
			insideTry = false;
			tryClosed = true;
		}
	}

	// every line: the lines of the try block move one level in
	public void _g3468(ref string line)
	{
		if (insideTry && line.Trim().Length > 0)
			line = "\t" + line;
	}

	// end of the method or accessor
	public void Clear()
	{
		label = "";
		indent = "";
		insideTry = false;
		tryClosed = false;
		_g3462 = false;
	}

	private static bool IsEnd(string text, bool isProperty)
	{
		if (!text.StartsWith("End ", StringComparison.OrdinalIgnoreCase))
			return false;
		string block = text.Substring("End ".Length).Trim();
		if (isProperty)
			return block.Equals("Get", StringComparison.OrdinalIgnoreCase) || block.Equals("Set", StringComparison.OrdinalIgnoreCase) || block.Equals("Property", StringComparison.OrdinalIgnoreCase);
		return block.Equals("Sub", StringComparison.OrdinalIgnoreCase) || block.Equals("Function", StringComparison.OrdinalIgnoreCase) || block.Equals("Operator", StringComparison.OrdinalIgnoreCase);
	}
}
