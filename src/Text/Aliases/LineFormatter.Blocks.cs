using System.Collections.Generic;

/*
LineFormatter, block processing of the main pass: each #Else/#ElseIf branch of an #If that declares a type starts again from the state
the pass (_g4383) and the type context (TypeContext) had at the #If, as the symbol pass does with the type context (AA.cs).
*/
internal static partial class LineFormatter
{
	// directive: the #-line; lines/index: the input and the index of that line; states/contexts: what was saved at each open #if
	public static void ProcessNestedBlocks(string directive, List<string> lines, int index, Stack<_g4383> states, ref _g4383 state, Stack<TypeContext> contexts)
	{
		if (_g3115._g3143(directive, 0, "#if", true, true))
		{
			bool declaresType = OperandScanner._g2537(lines, index + 1);
			states.Push(declaresType ? state.ShallowCopy : null);
			contexts.Push(declaresType ? TypeContext._g3835._g717 : null);
		}
		else if (_g3115._g3143(directive, 0, "#else", true, true) || _g3115._g3143(directive, 0, "#elif", true, true))
		{
			if (states.Count > 0 && states.Peek() != null)
			{
				state = states.Peek().ShallowCopy;
				TypeContext._g4187(contexts);
			}
		}
		else if (_g3115._g3143(directive, 0, "#endif", true, true) && states.Count > 0)
		{
			states.Pop();
			contexts.Pop();
		}
	}
}
