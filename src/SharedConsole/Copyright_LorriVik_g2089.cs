/*
 * Plain holders for conversion data. MemberDescription keeps a member's name, type, modifiers and
 * value, and ScopeLine pairs a line's text with its index. MemberVariableGroup ties a line's text
 * and index to the MemberVariable objects added to it.
 */
using System.Collections.Generic;

sealed class MemberDescription
{
	public string Name { get; }
	public string TypeName { get; }
	public string Modifiers { get; }
	public string Value { get; }

	public MemberDescription(string name, string typeName, string modifiers, string value)
	{
		Name = name;
		TypeName = typeName;
		Modifiers = modifiers;
		Value = value;
	}
}

sealed class MemberVariableGroup : CodeItem
{
	public int LineIndex { get; }
	public string Text { get; }
	/// <summary>
	/// Created empty and never null; AddMember appends in call order.
	/// </summary>
	public List<MemberVariable> Members { get; } = new List<MemberVariable>();

	public MemberVariableGroup(string text, int lineIndex)
	{
		Text = text;
		LineIndex = lineIndex;
	}

	public void AddMember(MemberVariable member)
	{
		Members.Add(member);
	}
}

sealed class ScopeLine
{
	public string Text { get; }
	public int LineIndex { get; }

	public ScopeLine(string text, int lineIndex)
	{
		Text = text;
		LineIndex = lineIndex;
	}
}
