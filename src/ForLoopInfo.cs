/* ForLoopInfo: C#-source converter state held by _g4383 (opgi.cs) for an enclosing for loop (the loop stack is copied, its entries are shared). */
internal sealed class ForLoopInfo
{
}
