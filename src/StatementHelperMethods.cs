/// <summary>
/// Kinds of block statement; None is first, so it equals default(VBBlockKind).
/// </summary>
internal enum VBBlockKind
{
	None,
	DoBlock,
	ForBlock,
	IfBlock,
	SelectBlock,
	TryBlock,
	WhileBlock,
	UsingBlock,
	SyncLockBlock
}
