/*
SelectCaseInfo: one open Select Case of the main pass (_g4383._selectBlocks), as VBConversion_SwitchStatements.Convert_Select_Case set it up:
converted to an if/else chain or to a switch, and what its Case lines need (the selector, a cast or enum type for the labels, braces per case).
Whether End Select follows at once (nextLineIsEndSelect) is passed but read by no caller.
*/
internal sealed class SelectCaseInfo
{
	public SelectCaseInfo(bool isSelection, bool hasDuplicateDeclarations, string selectVariable, string indentation, string castType, string enumType, bool enumTypeFromParens, bool nextLineIsEndSelect)
	{
		ConvertedToIf = isSelection;
		StartsNewLevel = hasDuplicateDeclarations;
		Select_Variable = selectVariable;
		Indentation = indentation;
		Cast_Type = castType;
		Enum_Type = enumType;
		Enum_Type_From_Parens = enumTypeFromParens;
	}

	// the Select became "if (...) ... else if (...)": its Case lines are conditions on Select_Variable, an Exit Select has no switch to leave
	public bool ConvertedToIf { get; }

	public bool NoCaseSeenYet => ConvertedToIf;

	public bool ReturnsValue => ConvertedToIf;

	// two cases declare the same local: each case body gets its own braces (one more level to close at End Select)
	public bool StartsNewLevel { get; }

	public bool IsInsideCase => StartsNewLevel;

	public string Select_Variable { get; }

	public string Indentation { get; }

	// "CType(x, T)" selector of a switch: qualified enum labels get this cast
	public string Cast_Type { get; }

	// enum type of a switch selector: bare constants in the labels are qualified with it
	public string Enum_Type { get; }

	public bool Enum_Type_From_Parens { get; }
}
