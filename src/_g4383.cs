using System;
using System.Collections.Generic;

/*
State of the main pass for one file (or one nested fragment): what header is open, the open blocks,
the member being converted, With expressions, Imports aliases, and output waiting for its place.
*/
internal sealed partial class _g4383
{
	// Imports aliases of the file: alias -> imported name
	internal Dictionary<string, string> Copyright_LorriVik_g4386 = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
	// output offset where the hoisted static locals of the current type go; -1 = not known yet
	internal int _g4387 = -1;
	// a line other than an Option statement was met: Option statements are no longer looked for
	internal bool _g4388;
	// label numbers of the Continue and Exit gotos
	internal int _g4389;
	// name of the delegate of the Custom Event being converted
	internal string _g4390 = "";
	// name of the value parameter of AddHandler/RemoveHandler in a Custom Event
	internal string Copyright_LorriVik_g4391 = "";
	// open Do loops: true = bare "Do" (its Loop becomes "} while (true);")
	internal Stack<bool> _g4392 = new Stack<bool>();
	internal int _g4393;
	// a Select was just opened: its first Case is still to come
	internal bool _g4394;
	// the root namespace has been written (or is not to be written)
	internal bool _g4395;
	// text that follows a type header (base list, constraints), written when its body opens
	internal string Copyright_LorriVik_g4396 = "";
	// events declared in the current interface
	internal List<string> _g4397 = new List<string>();
	// the "My" import was removed
	internal bool _g4398;
	// the file has its own Namespace: no root namespace is added
	internal bool _g4399;
	// open blocks (If, loops, Select, Try, Using, SyncLock), innermost last
	internal List<LoopContext> _g4400 = new List<LoopContext>();
	// the member is a Declare (extern) / a Partial method: no body
	internal bool Copyright_LorriVik_g4401;
	// the file has an "End Namespace"
	internal bool _g4402;
	internal bool _g4403;
	// inside the namespace block added for the root namespace
	internal bool _g4404;
	// Static locals moved to the type, each with its #if condition, written before the method (InsertStaticLocals)
	internal List<ConditionalLine> _g4405 = new List<ConditionalLine>();
	// using directives the converted code needs
	internal UsingCollector Copyright_LorriVik_g4406 = new UsingCollector();
	// On Error GoTo of the current method
	internal _g3458 _g4407 = new _g3458();
	// a Class/Module header, a Custom Event, an Enum, an Interface header, a Structure header is open
	internal bool _g4408;
	internal bool _g4409;
	internal bool _g4410;
	internal bool Copyright_LorriVik_g4411;
	internal bool _g4412;
	// inside a method body
	internal bool _g4413;
	// comment of a type header, and the lines met before its opening brace
	internal string _g4414 = "";
	internal string _g4415 = "";
	// multi-line lambdas being converted, innermost on top
	internal Stack<LambdaContext> Copyright_LorriVik_g4416 = new Stack<LambdaContext>();
	// block depth inside the member
	internal NestingCounter _g4417 = new NestingCounter();
	// the member being converted
	internal _g3728 _g4418 = new _g3728();
	// a Function whose end may be reached without Return: _g4420 tracks the branches
	internal bool _g4419;
	internal ConditionalBlockTracker _g4420 = new ConditionalBlockTracker();
	// With expressions, innermost on top
	internal Stack<string> Copyright_LorriVik_g4421 = new Stack<string>();
	// open Select blocks, innermost on top
	internal Stack<SelectCaseInfo> _selectBlocks = new Stack<SelectCaseInfo>();
	// last code line written
	internal string _g4423 = "";
	// underlying type of the Enum being converted
	internal BasicDataType _g3925;

	// qualified String constructors that CheckEmptyConstructorCall turns into "new string" when given a Char
	private static readonly IReadOnlyList<string> _g4463 = new List<string> { "New System.String" };

	// VB "AddressOf m": C# takes the method group m itself. It runs after the member steps and the LINQ-name step (ConvertSpecialMembers), which read the keyword and add no
	// "()" to m (AddEmptyParentheses); AddHandler/RemoveHandler lines, made "+=" / "-=" by GetAssignment, keep it until here
	private static void Copyright_LorriVik_g4491(ref string line)
	{
		int index;
		while ((index = _g3115.Copyright_LorriVik_g3166(line, "AddressOf", 0, true)) > -1)
		{
			int end = index + "AddressOf".Length;
			while (end < line.Length && line[end] == ' ')
				end++;
			line = line.Remove(index, end - index);
		}
	}

	// inside a type: references to the type's own name take the case of its declaration (VB ignores case, C# does not)
	private static void _g695(ref string line, bool suppressCaseAdjustments)
	{
		string typeName = TypeContext._g3835._g2363();
		if (!suppressCaseAdjustments && typeName.Length > 0)
			line = _g3115._g3160(line, typeName, typeName, true, false);
	}
}
