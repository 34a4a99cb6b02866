/*
A property with parameters that is not its type's default property (COM libraries declare them): C# cannot use it by name, so
"x.Prop(i)" becomes "x.get_Prop(i)" and the statement "x.Prop(i) = v" becomes "x.set_Prop(i, v)".
*/
internal sealed class IndexedProperty
{
	private readonly string name;
	private readonly string getterName;
	private readonly string setterName;
	private readonly string typeFullName;
	private readonly int arity;
	private readonly bool returnsArray;
	private readonly bool firstParameterIsOptional;
	private readonly bool isStatic;

	public IndexedProperty(string name, string getterName, string setterName, string typeFullName, int arity, bool returnsArray, bool firstParameterIsOptional, bool isStatic)
	{
		this.name = name;
		this.getterName = getterName;
		this.setterName = setterName;
		this.typeFullName = typeFullName;
		this.arity = arity;
		this.returnsArray = returnsArray;
		this.firstParameterIsOptional = firstParameterIsOptional;
		this.isStatic = isStatic;
	}

	// isStatement: the code is a statement, so it may assign the property; ownerName: the member the code is in
	public void ConvertAccesses(ref string code, bool isStatement, string ownerName, bool isFramework)
	{
		int pos = -1;
		while ((pos = _g3115._g3164(code, name, pos + 1, false)) > -1)
		{
			if (App.CancelRequested)
			{
				return;
			}
			if (!CallParser.FindMemberAccess(code, name, pos, out string qualifier, out int start, out int end)
				|| !CallParser.IsMatchingMemberAccess(code, name, pos, Scope.Global, isStatic, typeFullName, arity, null, qualifier, ownerName, false, isFramework ? CodeOrigin.Framework : CodeOrigin.CustomAssemblyCode, true))
			{
				continue;
			}
			int open = NextCodeIndex(code, end);
			if (open == code.Length || code[open] != '(')
			{
				// used without arguments: only a first optional parameter allows it
				if (firstParameterIsOptional && getterName.Length > 0 && !IsAssigned(code, open, start, isStatement))
				{
					code = code.Substring(0, pos) + getterName + "()" + code.Substring(end);
				}
				continue;
			}
			// with an optional first parameter, "(i)" after a property of array type may index the array
			int close = BracketMatching._g323(code, open);
			if (close == -1 || (returnsArray && firstParameterIsOptional))
			{
				continue;
			}
			string arguments = code.Substring(open + 1, close - open - 1).Trim();
			int after = NextCodeIndex(code, close + 1);
			if (setterName.Length > 0 && IsAssigned(code, after, start, isStatement))
			{
				string value = code.Substring(after + 1).Trim();
				code = code.Substring(0, pos) + setterName + "(" + arguments + (arguments.Length > 0 ? ", " : "") + value + ")";
				return;
			}
			if (getterName.Length > 0)
			{
				code = code.Substring(0, pos) + getterName + "(" + arguments + ")" + code.Substring(close + 1);
			}
		}
	}

	// "=" (not "==") at index, and the reference begins the statement: the property is assigned
	private static bool IsAssigned(string code, int index, int referenceStart, bool isStatement)
	{
		return isStatement && index < code.Length && code[index] == '=' && (index + 1 == code.Length || code[index + 1] != '=') && code.Substring(0, referenceStart).Trim().Length == 0;
	}

	private static int NextCodeIndex(string code, int index)
	{
		while (index < code.Length && char.IsWhiteSpace(code[index]))
		{
			index++;
		}
		return index;
	}
}
