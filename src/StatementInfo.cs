/* StatementInfo: C#-source converter state held by _g4383 (opgi.cs) for the first statement of a block. */
internal sealed class StatementInfo
{
}
