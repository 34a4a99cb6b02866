using System.Collections.Generic;
using System.Text;

/* AttributeCollector.Current: attribute lines waiting for the declaration they belong to; at a type's end they are
   written before the type's closing brace. Nothing in the converter queues attributes here yet (see the report). */
internal sealed class AttributeCollector
{
	public static readonly AttributeCollector Current = new AttributeCollector();

	private readonly List<string> pendingAttributes = new List<string>();

	public bool HasPendingAttributes => pendingAttributes.Count > 0;

	public void AppendPendingAttributes(StringBuilder output, string indent)
	{
		foreach (string attribute in pendingAttributes)
		{
			output.Append("\r\n" + indent + attribute.Trim());
		}
		pendingAttributes.Clear();
	}
}
