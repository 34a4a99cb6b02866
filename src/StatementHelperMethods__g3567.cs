/// <summary>
/// Names kinds of source statement, from headers to imports; Other is 0, so default(StatementKind)
/// is Other.
/// </summary>
internal enum StatementKind
{
	Other,

	AbstractMethodHeader,
	DelegateDeclaration,
	OlderStyleAPIDeclaration,
	MethodHeader,
	AutomaticProperty,

	ClassHeader,
	StructureHeader,
	ModuleHeader,
	InterfaceHeader,
	EnumHeader,
	CustomEvent,
	EventDeclaration,
	FieldDeclaration,
	ImportsStatement,
	NamespaceStatement,
	OperatorHeader,
	DllImportStatement,
	DllImportFunctionDeclaration
}
