/*
This class holds a variable whose references are qualified during conversion.
*/
sealed class MemberVariable
{
	private readonly string name;
	/// <summary>
	/// scopeStart and scopeEnd are line indices. StartsAt compares scopeStart with a line index,
	/// and both values are passed on when registering and qualifying.
	/// </summary>
	private readonly int scopeEnd;
	private readonly bool isShared;
	/// <summary>
	/// -1 means the declared type is used as is. Otherwise Register substitutes the type argument
	/// at this position.
	/// </summary>
	private readonly int typeArgumentIndex;
	private readonly bool isImplicit;
	private readonly bool isObjectType;
	private readonly int scopeStart;

	public string TypeName { get; }

	public MemberVariable(string name, int scopeStart, int scopeEnd, string typeName, int typeArgumentIndex, bool isShared, bool isImplicit)
	{
		this.name = name;
		this.scopeStart = scopeStart;
		this.scopeEnd = scopeEnd;
		TypeName = typeName;
		this.typeArgumentIndex = typeArgumentIndex;
		this.isShared = isShared;
		this.isImplicit = isImplicit;

		// isObjectType stays false for array and generic type names: in VB those ending in a
		// closing parenthesis, in C# those ending in > or ]. Only other names are compared with
		// BuiltInType.Object.
		if (App.SourceIsVb)
		{
			if (!TextHelper.EndsWithChar(TypeName, ')'))
				isObjectType = _g2770._g2833(TypeName) == BuiltInType.Object;
		}
		else if (!TextHelper.EndsWithChar(TypeName, '>') && !TextHelper.EndsWithChar(TypeName, ']'))
		{
			isObjectType = _g2770._g2833(TypeName) == BuiltInType.Object;
		}
	}

	/// <summary>
	/// Example: with typeArgumentIndex 1 and type arguments that split into two entries, the second
	/// entry is registered instead of TypeName. An empty string or too few entries keeps TypeName.
	/// </summary>
	public void Register(string typeArguments)
	{
		var typeName = TypeName;
		if (typeArgumentIndex > -1 && typeArguments.Length > 0)
		{
			var arguments = TypeArguments.Split(typeArguments);
			if (arguments.Count > typeArgumentIndex)
				typeName = arguments[typeArgumentIndex];
		}
		_g4564._g3835._g532(scopeStart, scopeEnd, name, typeName, isShared);
	}

	public bool StartsAt(int lineIndex)
	{
		return scopeStart == lineIndex;
	}

	public bool HasName(string otherName)
	{
		return name == otherName;
	}

	public void Qualify(ref string text, string word, ref int startIndex, ref int endIndex)
	{
		StatementConversion.AdjustCallSuffix(ref text, word, ref startIndex, ref endIndex, scopeStart, scopeEnd, name, false, false, isObjectType, isShared, isImplicit);
	}

	/// <summary>
	/// Prefixes each whole-word use of the name with this., then undoes that prefix inside angle
	/// brackets and after new. This step is skipped when an external check on the name returns true
	/// or when the text contains Select followed by the name. Every this, and every base.Item when
	/// the text has a dot, then goes to StatementConversion.AdjustCallSuffix with the member's
	/// scope and flags. Here implicit is passed as false, unlike in Qualify.
	/// </summary>
	public void QualifyReferences(ref string text, bool isSecondPass = false)
	{
		if (!_g4564._g3835.Copyright_LorriVik_g2441(name) && CodeText.IndexOfWord(text, "Select " + name, 0, false) == -1)
		{
			text = CodeText.ReplaceWord(text, name, "this." + name, true, true);
			text = CodeText.Replace(text, "<this." + name + ">", "<" + name + ">", true, true);
			text = CodeText.ReplaceWord(text, "new this." + name, "new " + name, true, true);
		}

		var thisIndex = -1;
		while ((thisIndex = CodeText.IndexOfWord(text, "this", thisIndex + 1, true)) > -1)
		{
			if (App.Cancelled)
				return;

			var endIndex = thisIndex + "this".Length;
			StatementConversion.AdjustCallSuffix(ref text, "this", ref thisIndex, ref endIndex, scopeStart, scopeEnd, name, false, isSecondPass, isObjectType, isShared, false);
		}

		if (text.IndexOf('.') > -1)
		{
			var baseIndex = -1;
			while ((baseIndex = CodeText.IndexOfWord(text, "base.Item", baseIndex + 1, true)) > -1)
			{
				if (App.Cancelled)
					return;

				var endIndex = baseIndex + "base".Length;
				StatementConversion.AdjustCallSuffix(ref text, "base", ref baseIndex, ref endIndex, scopeStart, scopeEnd, name, false, isSecondPass, isObjectType, isShared, false);
			}
		}
	}
}
