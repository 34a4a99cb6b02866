/// <summary>
/// Declares value-only enumerations for member categories, member lookup scopes, symbol scope,
/// target framework, note severity, operator precedence, block kinds and syntax item kinds.
/// </summary>
internal enum MemberCategory
{
	None = 0,
	Fields,
	Methods,
	Properties
}

internal enum MemberLookupScope
{
	TypesIndexersStaticsAndAssemblyBaseClassMembers,
	/// <summary>
	/// Types is a second name for value 0, so it equals the first member and only one of the two
	/// can be a switch label.
	/// </summary>
	Types = TypesIndexersStaticsAndAssemblyBaseClassMembers,
	BaseClasses,
	Members,
	UserBaseClassMembers,
	Fields
}

internal enum Scope
{
	Local,
	ClassLevel,
	Global
}

public enum TargetFrameworkKind
{
	DotNetFramework,
	DotNetCore
}

public enum ConversionNoteKind
{
	Note,
	Warning,
	Task
}

internal enum OperatorPrecedence
{
	/// <summary>
	/// Values rise from 0 for UnaryOps to 9 for None, so any comparison by underlying value follows
	/// this declaration order.
	/// </summary>
	UnaryOps,
	MultiplicativeOrHigher,
	VBIntegerDivisionOrHigher,
	VBModulusOrHigher,
	AdditiveOrHigher,
	BitShiftsOrHigher,
	RelationalOrHigher,
	EqualityOrHigher,
	BitwiseAndLogicalOrHigher,
	None
}

internal enum BlockKind
{
	NoBlock,
	IfBlock,
	ElseIfBlock,
	ForBlock,
	WhileBlock,
	DoWhileBlock,
	SwitchBlock,
	OtherBlock
}

public enum SyntaxItemKind
{
	KeywordItems,
	TypeItems,
	CommentItems,
	PreprocessorTermItems,
	StringLiteralItems,
	IncludeFilesOrModuleNames
}
