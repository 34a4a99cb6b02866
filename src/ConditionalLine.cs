/*
 * Joins conditioned lines into one text with a CRLF before every line, wrapping each run of lines
 * that share a non-empty condition in #if and #endif; each line's condition comes from the block
 * passed to its constructor.
 */
using System.Collections.Generic;

internal sealed class ConditionalLine
{
	private readonly string LineText;
	private readonly string Condition;
	public ConditionalLine(string lineText, _g2384 block)
	{
		LineText = lineText;
		Condition = block._g2394;
	}
	public static string Join(List<ConditionalLine> lines)
	{
		string previousCondition = "";
		string result = "";
		for (int i = 0; i < lines.Count; i++)
		{
			// Runs of equal conditions share one directive: conditions "", "A", "A" give the first
			// line, then #if A, both A lines, and a final #endif.
			if (lines[i].Condition != previousCondition)
			{
				if (previousCondition.Length > 0)
				{
					result += "\r\n#endif";
				}
				if (lines[i].Condition.Length > 0)
				{
					result = result + "\r\n#if " + lines[i].Condition;
				}
			}
			previousCondition = lines[i].Condition;
			result = result + "\r\n" + lines[i].LineText;
		}
		if (previousCondition.Length > 0)
		{
			result += "\r\n#endif";
		}
		return result;
	}
	public ConditionalLine Clone
	{
		get
		{
			return (ConditionalLine)MemberwiseClone();
		}
	}
}
