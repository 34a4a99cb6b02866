/// <summary>
/// Holds the state for rewriting one Visual Basic method, property, operator or constructor
/// declaration, and its body, into C# text. _g3804 parses the declaration first, through
/// parseModifiers, and records kind flags, name, return type and parameters in fields. The per-line
/// methods (_g3788, _g3795, _g3797, _g3798, _g3802, _g3792) read those fields while body lines pass
/// through them, rewriting each line through a ref string. Extra lines are spliced into a caller's
/// list after a ref insert index, and generated members are appended to a StringBuilder. For a
/// property with parameters, body lines are buffered into setter and other lists that _g3800 and
/// _g3799 emit later.
/// </summary>
internal sealed class _g3728
{
	/// <summary>
	/// Name of the local that stands in for assignments to the member's own name, or empty when
	/// none is needed. _g3782 sets it and insertReturnIfNeeded clears it once its return has been
	/// written, so that return is emitted at most once.
	/// </summary>
	private string tempReturnVariable = "";
	/// <summary>
	/// Member name. parseModifiers reads it from CurrentLine._g84 unless the declaration is
	/// constructor-like. It is matched and emitted wherever the body refers to the member, and it
	/// is the base for the set_ and temp names.
	/// </summary>
	public string _g3753 {get; private set;} = "";
	/// <summary>
	/// Prefix taken from the declaration by the same helper that prefixes every generated line. Its
	/// length is indentationLength.
	/// </summary>
	public string _g3754 {get; private set;} = "";
	/// <summary>
	/// Dim line built by tempVariableDeclaration for the temp local, or empty. Only non-property
	/// members also get it inserted into the line list by _g3782.
	/// </summary>
	public string _g3755 {get; private set;} = "";
	/// <summary>
	/// One _g3053 entry is added by _g3790 for each catch variable that the type lookup resolves.
	/// </summary>
	public System.Collections.Generic.List<_g3053> Copyright_LorriVik_g3756 {get; private set;} = new System.Collections.Generic.List<_g3053>();
	/// <summary>
	/// Gets one push per loop, either the loop variable or the marker "ignore", so entries stay
	/// paired with loops. _g3792 renames every real entry.
	/// </summary>
	public System.Collections.Generic.Stack<string> _g3757 {get; private set;} = new System.Collections.Generic.Stack<string>();
	/// <summary>
	/// Loop records created by _g3793. When a variable is not used after its loop, any earlier
	/// record for that variable is removed before the new one is added.
	/// </summary>
	public System.Collections.Generic.List<_g3058> _g3758 {get; private set;} = new System.Collections.Generic.List<_g3058>();
	/// <summary>
	/// Name of the setter's value parameter. When it is empty, _g3800 and the set_ overloads use
	/// "value".
	/// </summary>
	public string _g3759 {get; private set;} = "";
	/// <summary>
	/// Converted return type name. It is compared with "Task" and "System.Threading.Tasks.Task" to
	/// decide whether an async member needs a default return.
	/// </summary>
	public string _g3760 {get; private set;} = "";
	public string Copyright_LorriVik_g3761 {get; private set;} = "";
	public string _g3762 {get; private set;} = "";
	/// <summary>
	/// parseModifiers resets the three kind flags _g372, _g374 and _g3319 and sets at most one of
	/// them, testing in that order and stopping at the first keyword hit.
	/// </summary>
	public bool _g372 {get; private set;}
	public bool _g374 {get; private set;}
	public bool _g3319 {get; private set;}
	/// <summary>
	/// True when the shared keyword is present, or forced true for static-by-default containers
	/// unless the member is in an interface or excludeStatic is set.
	/// </summary>
	public bool _g375 {get; private set;}
	/// <summary>
	/// Accessor start columns recorded by _g3777 and the setter-start method. _g3798 compares them
	/// with indentationLength to shift buffered lines left.
	/// </summary>
	private int getterIndentation;
	private int setterIndentation;
	/// <summary>
	/// Access text as passed to _g3804. A non-empty setterAccessModifier overrides it for the set_
	/// method.
	/// </summary>
	private string accessModifier = "";
	private string setterAccessModifier = "";
	private bool isAbstract;
	private bool isOverride;
	private bool isSealed;
	private bool isVirtual;
	private bool isIndexer;
	private bool isInterfaceMember;
	/// <summary>
	/// Set when the return type carries a nullable suffix. defaultReturnValue then yields "null"
	/// before any type-based default is tried.
	/// </summary>
	private bool defaultIsNull;
	/// <summary>
	/// Return type text after generic-argument and array processing. It reappears in the temp Dim
	/// line and in the set_ value parameter.
	/// </summary>
	private string vbReturnType = "";
	private string arraySuffix = "";
	/// <summary>
	/// The "(Of ...)" part of the return type from getTypeArguments. It is empty for tuples and
	/// non-generic types.
	/// </summary>
	private string typeArguments = "";
	/// <summary>
	/// Original parameter text between the declaration's brackets, before conversion. _g3800 and
	/// the implementation writer reread it.
	/// </summary>
	private string vbParameters = "";
	/// <summary>
	/// Null when the declaration has no implements clause. Otherwise it holds one trimmed
	/// "Type.Member" entry per comma-separated item, possibly rewritten to a base type by _g3787.
	/// </summary>
	private System.Collections.Generic.List<string> implementedMembers;
	/// <summary>
	/// Length of _g3754. Subtracting it from an accessor's start column gives how many columns
	/// buffered lines are moved left.
	/// </summary>
	private int indentationLength;
	/// <summary>
	/// Accessor presence for properties. The first keyword sets only _g3763, the second only
	/// _g3764, and neither keyword sets both. _g3804 turns these into {get;}, {set;} or {get;
	/// set;}.
	/// </summary>
	public bool _g3763 {get; private set;}
	public bool _g3764 {get; private set;}
	/// <summary>
	/// Number of pieces from the comma split of vbParameters, or 0 when the text is empty. It is
	/// compared with a base signature's count when deciding whether to keep override.
	/// </summary>
	private int parameterCount;
	private bool isAutoImplemented;
	/// <summary>
	/// Lines buffered by _g3798 while setter mode is on. _g3800 writes them after the set_ header
	/// and clears them.
	/// </summary>
	private System.Collections.Generic.List<string> setterLines = new System.Collections.Generic.List<string>();
	/// <summary>
	/// Lines outside both accessors, buffered by _g3798. Empty lines are kept only after the first
	/// non-empty one.
	/// </summary>
	private System.Collections.Generic.List<string> otherLines = new System.Collections.Generic.List<string>();
	private System.Collections.Generic.List<string> staticLocals = new System.Collections.Generic.List<string>();
	// the class-level field of each Static local, in the order of staticLocals
	private System.Collections.Generic.List<string> staticFields = new System.Collections.Generic.List<string>();
	/// <summary>
	/// Set when a property with parameters cannot become an indexer, or when the implementation
	/// writer renames one. The property is then written as methods, and the implementation writer
	/// skips it.
	/// </summary>
	public bool _g3765 {get; private set;}
	private bool isIterator;
	/// <summary>
	/// Null until a function, property or operator declaration is parsed. defaultReturnValue
	/// dereferences it without a check, so it may only be used after that point.
	/// </summary>
	private TypeConversionAdjuster returnTypeInfo;
	/// <summary>
	/// Copy of the constructor-like flag taken during _g3804. It keeps the parse-time value after
	/// _g3812 and _g3814 reset the live flag.
	/// </summary>
	public bool Copyright_LorriVik_g3766 {get; private set;}
	public bool _g3767 {get; private set;}
	private bool isAsync;
	/// <summary>
	/// True when the member name is InitializeComponent, compared without case. _g3808 uses it to
	/// add a marker.
	/// </summary>
	public bool _g3769 {get; private set;}
	public bool _g3770 {get; private set;}
	/// <summary>
	/// Constructor-like flag from parseModifiers. When it is set, the name is not read from the
	/// line and overloads chain with ": this(...)". _g3812 and _g3814 reset it, and _g3812 sets it
	/// again when the body's first significant line starts with '#' and the brace is not yet
	/// written.
	/// </summary>
	public bool Copyright_LorriVik_g3771 {get; private set;}
	/// <summary>
	/// Getter mode, on between _g3777 and _g3779. In this mode _g3798 re-indents lines but leaves
	/// them in place.
	/// </summary>
	public bool _g3772 {get; private set;}
	/// <summary>
	/// Setter mode, on between the setter-start method and _g3780. In this mode _g3798 moves lines
	/// into setterLines.
	/// </summary>
	public bool _g3773 {get; private set;}
	/// <summary>
	/// Constraint text returned by AttributeConversion.ConvertAttributes for the text after the
	/// parameter list. _g3807 builds its return-attribute text from it.
	/// </summary>
	public string _g3768 {get; private set;} = "";
	/// <summary>
	/// MemberwiseClone copies only references, so every list and stack field is reassigned from
	/// _g898._g717. Elements of the two element types that have their own _g717 are copied through
	/// it. returnTypeInfo stays the same object in both instances.
	/// </summary>
	public _g3728 _g717
	{
		get
		{
			_g3728 copy = (_g3728)MemberwiseClone();
			copy.implementedMembers = _g898._g717<string>(implementedMembers, null);
			copy.Copyright_LorriVik_g3756 = _g898._g717<_g3053>(Copyright_LorriVik_g3756, item => item._g717);
			copy._g3757 = _g898._g717<string>(_g3757, null);
			copy._g3758 = _g898._g717<_g3058>(_g3758, item => item._g717);
			copy.staticLocals = _g898._g717<string>(staticLocals, null);
			copy.staticFields = _g898._g717<string>(staticFields, null);
			copy.setterLines = _g898._g717<string>(setterLines, null);
			copy.otherLines = _g898._g717<string>(otherLines, null);
			return copy;
		}
	}

	/// <summary>
	/// Reads modifiers and the member kind from the declaration into fields, before anything else
	/// in _g3804 runs. Each keyword is searched with a trailing space, and a hit counts only when
	/// BracketMatching._g334 with _g313.Round is false at that position. Sealed is checked only
	/// when the member is not abstract, and virtual only when it is not sealed.
	/// </summary>
	private void parseModifiers(string declaration, string access, bool isInterface, bool excludeStatic, bool isStaticByDefault)
	{
		_g3754 = _g3115.Copyright_LorriVik_g3136(declaration);
		indentationLength = _g3754.Length;
		accessModifier = access;
		isInterfaceMember = isInterface;
		Copyright_LorriVik_g3771 = _g3569.Copyright_LorriVik_g3621(declaration);
		if (!Copyright_LorriVik_g3771)
		{
			// The name comes from CurrentLine._g84, not from the declaration argument, so
			// CurrentLine must hold the line being converted.
			_g3753 = _g3569._g3604(CurrentLine._g84);
		}

		int abstractPosition = _g3115.Copyright_LorriVik_g3166(declaration, _g3229._g3310 + " ", 0, true);
		isAbstract = abstractPosition > -1 && ! BracketMatching._g334(declaration, abstractPosition, _g313.Round);
		int overridePosition = _g3115.Copyright_LorriVik_g3166(declaration, _g3229._g3325 + " ", 0, true);
		isOverride = overridePosition > -1 && ! BracketMatching._g334(declaration, overridePosition, _g313.Round);
		if (!isAbstract)
		{
			int sealedPosition = _g3115.Copyright_LorriVik_g3166(declaration, _g3229._g3318 + " ", 0, true);
			isSealed = sealedPosition > -1 && ! BracketMatching._g334(declaration, sealedPosition, _g313.Round);
		}
		if (!isSealed)
		{
			int virtualPosition = _g3115.Copyright_LorriVik_g3166(declaration, _g3229._g3324 + " ", 0, true);
			isVirtual = virtualPosition > -1 && ! BracketMatching._g334(declaration, virtualPosition, _g313.Round);
		}

		int shared = _g3115.Copyright_LorriVik_g3166(declaration, _g3229._g3339 + " ", 0, true);
		_g375 = shared > -1 && ! BracketMatching._g334(declaration, shared, _g313.Round);
		// Example: with isStaticByDefault true, no shared keyword, not an interface and
		// excludeStatic false, _g375 becomes true. If isInterface is true it stays false.
		if (isStaticByDefault && ! _g375 && ! (isInterface || excludeStatic))
		{
			_g375 = true;
		}

		// The flags are cleared explicitly so a reused instance cannot keep the previous member's
		// kind when no keyword is found.
		_g372 = false;
		_g374 = false;
		_g3319 = false;
		int functionPosition = _g3115.Copyright_LorriVik_g3166(declaration, _g3229._g372 + " ", 0, true);
		if (functionPosition > -1 && ! BracketMatching._g334(declaration, functionPosition, _g313.Round))
		{
			_g372 = true;
		}
		else
		{
			int prop = _g3115.Copyright_LorriVik_g3166(declaration, _g3229._g374 + " ", 0, true);
			if (prop > -1 && ! BracketMatching._g334(declaration, prop, _g313.Round))
			{
				_g374 = true;
			}
			else
			{
				int operatorPosition = _g3115.Copyright_LorriVik_g3166(declaration, _g3229._g3319 + " ", 0, true);
				if (operatorPosition > -1 && ! BracketMatching._g334(declaration, operatorPosition, _g313.Round))
				{
					_g3319 = true;
				}
			}
		}
	}

	/// <summary>
	/// Prepares a fresh instance to write forwarders for one generated overload. parameterCount is
	/// recounted from the shortened list: "a, b" gives 2 and "" gives 0. implementedMembers is
	/// shared rather than copied. Fields not listed, such as accessModifier and _g374, keep their
	/// defaults on the target, so the target chooses explicit implementation from the options
	/// setting.
	/// </summary>
	private void copyStateTo(_g3728 target, string parameters)
	{
		target._g3765 = _g3765;
		target.isIndexer = isIndexer;
		target._g3753 = _g3753;
		target.vbParameters = parameters;
		target.parameterCount = parameters.Length == 0 ? 0 : _g3115.Copyright_LorriVik_g3161(parameters, ',', false).Length;
		target._g3763 = _g3763;
		target._g3764 = _g3764;

		target._g372 = _g372;
		target.isAbstract = isAbstract;
		target.isOverride = isOverride;

		target.implementedMembers = implementedMembers;
	}
	/// <summary>
	/// Turns on setter mode and records what _g3800 needs: start column, setter access, and value
	/// parameter name.
	/// </summary>
	public void Copyright_LorriVik_g3776(int indentation, string access, string valueName)
	{
		_g3773 = true;
		setterIndentation = indentation;
		setterAccessModifier = access;
		_g3759 = valueName;
	}
	public void _g3777(int indentation)
	{
		_g3772 = true;
		getterIndentation = indentation;
	}

	/// <summary>
	/// Both methods pass the line's leading prefix to insertReturnIfNeeded. _g3779 also ends getter
	/// mode, so later lines are no longer re-indented.
	/// </summary>
	public void _g3778(_g4383 block, string line, System.Text.StringBuilder output, out bool inserted)
	{
		insertReturnIfNeeded(block, _g3115.Copyright_LorriVik_g3136(line), output, out inserted);
	}
	public void _g3779(_g4383 block, string line, System.Text.StringBuilder output, out bool inserted)
	{
		insertReturnIfNeeded(block, _g3115.Copyright_LorriVik_g3136(line), output, out inserted);
		_g3772 = false;
	}
	/// <summary>
	/// Ends setter mode, so _g3798 stops collecting lines into setterLines.
	/// </summary>
	public void _g3780()
	{
		_g3773 = false;
	}

	/// <summary>
	/// Closes a body that could fall off its end. A pending temp is returned first unless
	/// block._g4423 already starts with "return"; in that case the temp name is cleared anyway. If
	/// block._g4419 is set and block._g4420 is still active, a note and "return &lt;default&gt;;"
	/// are appended and inserted is set. This is skipped for iterators and for async members whose
	/// _g3760 is plain Task, since neither returns a value.
	/// </summary>
	private void insertReturnIfNeeded(_g4383 block, string indentation, System.Text.StringBuilder output, out bool inserted)
	{
		inserted = false;
		if (tempReturnVariable.Length > 0)
		{
			if (! _g3115._g3143(block._g4423, 0, "return", true, true))
			{
				output.Append("\r\n" + indentation + GeneratedCodeConstants._g3205 + "return " + tempReturnVariable + ";");
				if (block._g4419)
				{
					// Deactivating the block flag stops the default-return step below from adding
					// a second return.
					block._g4420.IsActive = false;
				}
			}
			tempReturnVariable = "";
		}

		if (block._g4419 && block._g4420.IsActive)
		{
			if (! isIterator && (! isAsync || ! (_g3760 == "Task" || _g3760 == "System.Threading.Tasks.Task")))
			{
				ConversionNotesManager._g2199(output, _g394.InsertedReturnStatement);
				output.Append("\r\n" + indentation + GeneratedCodeConstants._g3205 + "return " + defaultReturnValue + ";");
				inserted = true;
				block._g4420.IsActive = false;
			}
		}
	}

	public void _g3782(System.Collections.Generic.List<string> lines, int index, ref int insertIndex)
	{
		tempReturnVariable = "";
		_g3755 = "";
		if (_g3569.Copyright_LorriVik_g3586(lines, _g3753, index + 1, _g374))
		{
			tempReturnVariable = "temp" + _g3753.TrimStart(new char[]{'@'});
			_g3755 = tempVariableDeclaration(tempReturnVariable);
			if (! _g374)
			{
				insertIndex++;
				lines.Insert(insertIndex, _g3755);
			}
		}
	}


	/// <summary>
	/// Builds a Dim line in source syntax: the _g3754 prefix, GeneratedCodeConstants._g3205, the
	/// name, the _g3234 keyword, then the return type with its type arguments and array suffix. " =
	/// default" is added only when defaultReturnValue is non-empty.
	/// </summary>
	private string tempVariableDeclaration(string name)
	{
		string r = defaultReturnValue;
		string v;
		if (r.Length > 0)
		{
			v = " = " + r;
		}
		else
		{
			v = "";
		}

		return _g3754 + GeneratedCodeConstants._g3205 + "Dim " + name + " " + _g3229._g3234 + " " + vbReturnType + typeArguments + arraySuffix + v;
	}

	/// <summary>
	/// Chooses the value written for a missing or default return. It is "null" for nullable
	/// returns, then the mapping of a recognised intrinsic type, otherwise _g1012's value for the
	/// type name and its generic suffix.
	/// </summary>
	private string defaultReturnValue
	{
		get
		{
			if (defaultIsNull)
			{
				return "null";
			}
			else if (returnTypeInfo.IntrinsicType != _g352.None)
			{
				return _g1012._g1017(returnTypeInfo.IntrinsicType);
			}
			return _g1012._g1017(_g3760, Copyright_LorriVik_g3761, true);
		}
	}


	/// <summary>
	/// Adds "()" to a parameterless declaration; indexers and properties are left alone. The
	/// parameters are treated as missing when there is no '(' or when the _g3234 keyword comes
	/// before the first '('. For example, when the only '(' follows the _g3234 keyword, "()" is
	/// inserted just before that keyword.
	/// </summary>
	public void _g3785(ref string declaration, bool keepOriginal)
	{
		if (isIndexer || _g374)
		{
			return;
		}

		int asPosition = _g3115._g3164(declaration, " " + _g3229._g3234 + " ", 0, true);
		if (declaration.IndexOf('(') == -1 || (asPosition > -1 && asPosition < declaration.IndexOf('(')))
		{
			if (asPosition > -1)
			{
				declaration = declaration.Insert(asPosition, "()");
				if (! keepOriginal)
				{
					// The same offset is reused on CurrentLine._g84, which assumes that line
					// matches declaration up to that point. Without this update, later reads of
					// the name from CurrentLine would not see the parentheses.
					CurrentLine._g84 = CurrentLine._g84.Insert(asPosition, "()");
				}
			}
			else
			{
				// Without the _g3234 keyword, "() " goes before the _g3294 keyword, else before
				// the _g3296 clause, and only as a last resort at the end.
				int before = _g3115.Copyright_LorriVik_g3166(declaration, " " + _g3229._g3294, 0, true);
				if (before > -1)
				{
					declaration = declaration.Insert(before, "() ");
				}
				else
				{
					int by = _g3115.Copyright_LorriVik_g3166(declaration, " " + _g3229.Copyright_LorriVik_g3296, 0, true);
					if (by > -1)
					{
						declaration = declaration.Insert(by, "() ");
					}
					else
					{
						declaration = declaration + "()";
					}
				}
				if (! keepOriginal)
				{
					CurrentLine._g84 = declaration;
				}
			}
		}
	}


	/// <summary>
	/// Puts the containing type's name in place of " void new". When TypeContext has no type name,
	/// a placeholder constant is used, a note is recorded, the member name is cleared and noType is
	/// set.
	/// </summary>
	public void Copyright_LorriVik_g3786(ref string declaration, out bool noType)
	{
		if (TypeContext._g3835._g2363().Length == 0)
		{
			declaration = _g3115._g3158(declaration, " void new", " " + GeneratedCodeConstants.Copyright_LorriVik_g3226, false, true);
			ConversionNotesManager._g2198(_g394.ConstructorButNoType);
			_g3753 = "";
			noType = true;
		}
		else
		{
			noType = false;
			_g3753 = _g3569._g3604(TypeContext._g3835._g2363());
			declaration = _g3115._g3158(declaration, " void new", " " + _g3753, false, true);
		}
	}

	/// <summary>
	/// Parses the clause after the _g3296 keyword into implementedMembers and then cuts it off the
	/// declaration. An entry without a '.', or with an unmatched "(Of", returns at once. That
	/// leaves the clause on the declaration and implementedMembers holding only the entries read so
	/// far.
	/// </summary>
	public void _g3787(ref string declaration, out bool hasImplements)
	{
		hasImplements = false;
		implementedMembers = null;
		int implementsPosition = _g3115.Copyright_LorriVik_g3166(declaration, _g3229.Copyright_LorriVik_g3296 + " ", 0, true);
		if (implementsPosition > -1)
		{
			hasImplements = true;
			string[] q = _g3115.Copyright_LorriVik_g3161(declaration.Substring(implementsPosition + _g3229.Copyright_LorriVik_g3296.Length), ',', false);
			implementedMembers = new System.Collections.Generic.List<string>();
			for (int i = 0; i < q.Length; i++)
			{
				implementedMembers.Add(q[i].Trim());

				int u = implementedMembers[i].LastIndexOf('.');
				string typeNameWithoutNamespaceOrTypeParameters;
				int typeArity;
				if (u > -1)
				{
					string typeNameWithoutTypeParameters = implementedMembers[i].Substring(0, u);
					int v = _g3115._g3164(implementedMembers[i], "(Of ", 0, true);
					if (v > -1)
					{
						int x = BracketMatching._g323(implementedMembers[i], v);
						if (x > -1)
						{
							string typeParameters = implementedMembers[i].Substring(v, 1 + x - v);
							string typePlaceholders = _g2059._g2073(typeParameters);
							// The type parameters are swapped for placeholders from _g2059._g2073,
							// and the arity is counted from those placeholders, so the type lookup
							// works by name and arity instead of by argument text.
							implementedMembers[i] = _g825._g827(implementedMembers[i], v, typeParameters.Length, typePlaceholders);
							// The placeholders can differ in length from the original text, so the
							// last '.' is found again before the member name is cut at u + 1.
							u = implementedMembers[i].LastIndexOf('.');
							typeNameWithoutNamespaceOrTypeParameters = implementedMembers[i].Substring(0, v).TrimEnd(new char[]{});
							typeArity = _g2059._g2068(typePlaceholders);
						}
						else
						{
							return; //unexpected
						}
					}
					else
					{
						typeNameWithoutNamespaceOrTypeParameters = typeNameWithoutTypeParameters;
						typeArity = 0;
					}
				}
				else
				{
					return; //unexpected
				}

				// For a property that lacks the _g3247 keyword, the keyword is added before the
				// property keyword when any entry from _g1085._g124 reports the member name
				// through _g693.
				if (_g3115.Copyright_LorriVik_g3166(declaration, _g3229._g374, 0, true) > -1 && _g3115.Copyright_LorriVik_g3166(declaration, _g3229._g3247, 0, true) == -1)
				{
					System.Collections.Generic.IReadOnlyList<_g687> g = _g1085._g124(typeNameWithoutNamespaceOrTypeParameters, typeArity);
					if (g != null)
					{
						string memberName = implementedMembers[i].Substring(u + 1);
						foreach (_g687 be in g)
						{
							if (be._g693(memberName))
							{
								declaration = _g3115._g3160(declaration, _g3229._g374, _g3229._g3247 + " " + _g3229._g374, false, true);
								// The insertion shifted the text, so the clause position is
								// recomputed before the final cut.
								implementsPosition = _g3115.Copyright_LorriVik_g3166(declaration, _g3229.Copyright_LorriVik_g3296 + " ", 0, true);
								break;
							}
						}
					}
				}
				else
				{
					string memberName = implementedMembers[i].Substring(u + 1);
					if (_g4564._g3835._g4633(memberName))
					{
						// A member name that _g4633 accepts keeps its entry as written and skips
						// the base search.
						continue;
					}
					bool goOn = true;
					string baseNamespaceOrType = typeNameWithoutNamespaceOrTypeParameters;
					// Walks up the bases given by _g4592 until one holds the member according to
					// _g4634, then rewrites the entry to that base. An empty result ends the walk
					// with the entry unchanged. The App-level flag checked inside the loop aborts
					// the whole method.
					while (goOn)
					{
						if (App.Copyright_LorriVik_g46)
						{
							return;
						}
						string nextClosestBase = _g4564._g3835._g4592(baseNamespaceOrType);
						if (nextClosestBase.Length == 0)
						{
							goOn = false;
							continue;
						}
						else if (_g4564._g3835._g4634(nextClosestBase, memberName))
						{
							implementedMembers[i] = nextClosestBase + "." + memberName;
							goOn = false;
							continue;
						}
						baseNamespaceOrType = nextClosestBase;
					}
				}
			}
			declaration = declaration.Substring(0, implementsPosition).TrimEnd(new char[]{' '});
		}
	}

	/// <summary>
	/// Rewrites references to the member's own name inside a function, operator or getter body.
	/// Lines shorter than the name are skipped. When _g2099._g2119 accepts the name, lines
	/// containing "from" or "aggregate" are skipped as well. Assignments are first tried as direct
	/// returns, and any remaining use of the name is renamed to the temp.
	/// </summary>
	public void _g3788(ref string line, System.Collections.Generic.List<string> lines, int index, int depth)
	{
		if (!(_g372 || _g3319 || _g3772) || _g3753.Length == 0)
		{
			return;
		}

		string name = _g3753;
		if (line.Length < name.Length)
		{
			return;
		}
		else if (_g2099._g2119(name))
		{
			if (_g3115.Copyright_LorriVik_g3166(line, "from", 0, false) > -1 || _g3115.Copyright_LorriVik_g3166(line, "aggregate", 0, false) > -1)
			{
				return;
			}
		}

		int before = _g3115.Copyright_LorriVik_g3166(line, name, 0, false);
		if (before > -1)
		{
			if (line.IndexOf('=') > -1)
			{
				// g is the next significant line found by OperandScanner. When there is none, the
				// name is renamed to the temp right away. When "new" comes just before the name,
				// the line is left unchanged.
				int g = OperandScanner.Copyright_LorriVik_g2541(lines, index + 1, true);
				if (g == -1)
				{
					line = _g3115._g3160(line, name, tempReturnVariable, true, false);
					return;
				}
				else if (before > 0 && CodeWords._g2083(line, before - 1) == "new")
				{
					return;
				}

				string nextLine = lines[g].Trim();
				// When the next line is an exit statement (by _g3695, or starting with the _g3260
				// keyword), "Total = x" becomes "return x".
				if (Copyright_LorriVik_g3671._g3695(nextLine, depth > 0) || _g3115._g3143(nextLine, 0, _g3229._g3260, false, true))
				{
					replaceAssignmentWithReturn(ref line, name);
				}
				else if (_g3115._g3143(nextLine, 0, _g3229._g3282, false, true) || _g3115._g3143(nextLine, 0, _g3229._g3284, false, true) || _g3115._g3143(nextLine, 0, "return " + name, false, true))
				{
					// When the next line starts with the _g3282 or _g3284 keyword, or with "return
					// name", that line is marked "ignore" once the assignment has become a return,
					// so only one return survives.
					if (replaceAssignmentWithReturn(ref line, name))
					{
						lines[g] = "ignore";
					}
				}
			}

			if (tempReturnVariable.Length > 0)
			{
				line = _g3115._g3160(line, name, tempReturnVariable, true, false);
				// After the rename, a call written as "temp(" goes back to "name(" unless the word
				// before the name is the _g3332 or _g3333 keyword. This keeps recursive calls
				// pointing at the member rather than the local.
				if (line.IndexOf('(') > -1)
				{
					string m = line.Substring(0, before).Trim();
					if (m != _g3229._g3332 && m != _g3229._g3333)
					{
						line = _g3115._g3158(line, tempReturnVariable + "(", name + "(", true, false);
					}
				}
			}
		}
	}
	/// <summary>
	/// Returns true only when the line, after OperandScanner._g2534, starts with "name =".
	/// String.Replace then changes every "name = " in the line, so "Sum = a + b" becomes "return a
	/// + b".
	/// </summary>
	private bool replaceAssignmentWithReturn(ref string line, string name)
	{
		if (line.IndexOf('=') > -1)
		{
			OperandScanner._g2534(ref line, name);
			if (_g3115._g3143(line, 0, name + " =", true, true))
			{
				line = line.Replace(name + " = ", "return ");
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// When the variable resolves through _g2473 to a namespace, type name and kind, it is recorded
	/// as a _g3053. The line becomes CommentMarkers._g310 of CurrentLine._g84 with its trailing ';'
	/// removed and "::" turned into ".", and a note is logged.
	/// </summary>
	public void _g3790(ref string line, string variable)
	{
		string filterNamespace;
		string filterTypeName;
		string filterTypeKind;
		if (_g4564._g3835._g2473(variable, out filterNamespace, out filterTypeName, out filterTypeKind))
		{
			_g3053 con = new _g3053(variable, filterNamespace, filterTypeName, filterTypeKind);
			line = CommentMarkers._g310(CurrentLine._g84.TrimEnd(new char[]{';'}).Replace("::", "."));
			ConversionNotesManager._g2198(_g394.ExceptionVariablesOnlyDeclaredInCatch);
			Copyright_LorriVik_g3756.Add(con);
		}
	}
	/// <summary>
	/// Pushes exactly one entry per call. A declared, named variable v also turns the line into "v
	/// = vWithinLoop;", prefixed by _g3115._g3187 for the following line. For example, "item" gives
	/// "item = itemWithinLoop;".
	/// </summary>
	public void Copyright_LorriVik_g3791(bool isDeclared, string variable, System.Collections.Generic.List<string> lines, int index, ref string line)
	{
		if (isDeclared && variable.Length > 0)
		{
			_g3757.Push(variable);
			line = _g3115._g3187(lines, index + 1) + variable + " = " + variable + "WithinLoop;";
		}
		else
		{
			_g3757.Push("ignore");
		}
	}
	/// <summary>
	/// Renames every real stacked variable v to vWithinLoop in the line. Blank and "ignore" entries
	/// are skipped, and the stack is visited from its most recent push.
	/// </summary>
	public void _g3792(ref string line)
	{
		if (_g3757.Count > 0)
		{
			foreach (string q in _g3757)
			{
				if (q.Trim().Length > 0 && q != "ignore")
				{
					line = _g3115._g3160(line, q, q + "WithinLoop", true, true);
				}
			}
		}
	}


	/// <summary>
	/// Registers a for-each loop variable. The first word of the line is taken as its type, with
	/// any "&lt;...&gt;" right after it kept as generic text. When the variable is not used after
	/// the loop, an older record for it is dropped, the line is replaced by the marked form of
	/// CurrentLine._g84, and declaredInHeader is set. A new record is added in both cases.
	/// </summary>
	public void _g3793(ref string line, string variable, System.Collections.Generic.List<string> lines, int index, string loopType, out bool declaredInHeader)
	{
		declaredInHeader = false;

		string innerType = CodeWords._g2087(line.Trim(), 0);
		string s = "";
		// The '<' test looks at the character _g3115._g3180 gives at the end of the type word. The
		// generic text then runs from the first '<' to the match that BracketMatching._g345 finds.
		if (_g3115._g3180(line.TrimStart(new char[]{}), innerType.Length) == '<')
		{
			int r = line.IndexOf('<');
			int v = BracketMatching._g345(line, r);
			if (v > -1)
			{
				s = line.Substring(r, 1 + v - r);
			}
		}

		bool usedAfterLoop;
		if (isUsedAfterLoop(lines, variable, index))
		{
			usedAfterLoop = true;
		}
		else
		{
			for (int i = 0; i < _g3758.Count; i++)
			{
				if (_g3758[i]._g3063(variable))
				{
					_g3758.RemoveAt(i);
					break;
				}
			}
			usedAfterLoop = false;

			line = CommentMarkers._g310(CurrentLine._g84.TrimEnd(new char[]{';'}).Replace("::", "."));
			ConversionNotesManager._g2198(_g394.ForEachVariablesOnlyDeclaredInHeader);
			declaredInHeader = true;
		}

		var loopInfo = new _g3058(variable, innerType, s, loopType, usedAfterLoop);
		_g3758.Add(loopInfo);
	}

	/// <summary>
	/// Scans forward for a later use of the variable, skipping blank and comment lines. It returns
	/// false at an exit line, at a line accepted by the second _g3671 test, or at a "Dim variable "
	/// line, and also when it reaches the end. u counts loop nesting from lines starting with
	/// _g3291 or _g3290, down to closers starting with _g3314. r is false while inside a nested
	/// _g3291 loop that reuses the same variable, and v remembers that loop's depth.
	/// </summary>
	private bool isUsedAfterLoop(System.Collections.Generic.List<string> lines, string variable, int index)
	{
		bool r = true;
		int u = 0;
		int v = 0;
		System.Collections.Generic.Stack<string> x = null;
		for (int i = index + 1; i < lines.Count; i++)
		{
			string after = lines[i].Trim();
			if (after.Length == 0 || _g825._g830(after, CommentMarkers._g302))
			{ //blank or comment
				continue;
			}
			CommentMarkers._g308(ref after, out _);
			// x starts null and is updated by _g3707 after the exit test, so the test sees whether
			// x was set by an earlier line.
			if (Copyright_LorriVik_g3671._g3695(after, x != null))
			{
				return false;
			}
			Copyright_LorriVik_g3671._g3707(after, ref x, out _);
			if (Copyright_LorriVik_g3671.Copyright_LorriVik_g3696(after))
			{
				return false;
			}

			if (_g3115._g3143(after, 0, _g3229.Copyright_LorriVik_g3291, false, true))
			{
				u++;
				v = u;
				if (string.Equals(LoopConverter.GetForEachVariable(after), variable, System.StringComparison.OrdinalIgnoreCase))
				{
					r = false;
				}
			}
			else if (_g3115._g3143(after, 0, _g3229._g3290, false, true))
			{
				u++;
			}
			else if (u > 0 && _g3115._g3143(after, 0, _g3229._g3314, false, true))
			{
				// Example: a nested _g3291 line reusing the variable sets u = 1, v = 1 and r =
				// false, so a mention inside it is ignored. Its closer sees u == v, sets r back to
				// true and v to 0, and u becomes 0. A later line mentioning the variable then
				// returns true.
				if (u == v)
				{
					r = true;
					v = 0;
				}
				u--;
			}
			else if (_g3115._g3143(after, 0, "Dim " + variable + " ", false, false))
			{
				return false;
			}
			else if (r && _g3115._g3164(after, variable, 0, false) > -1)
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// A function or getter line that is exactly "return Name" (any case) becomes the default
	/// return, since the name holds no value in C#. Otherwise, in functions, properties and
	/// operators, the text after "return" goes through returnTypeInfo.AdjustValue, and the line is
	/// rebuilt only when AdjustValue reports a change.
	/// </summary>
	public void _g3795(ref string line)
	{
		if (_g372 || _g3772)
		{
			if (string.Equals(line.Trim(), "return " + _g3753, System.StringComparison.OrdinalIgnoreCase))
			{
				line = _g3115.Copyright_LorriVik_g3136(line) + "return " + defaultReturnValue + ";";
				return;
			}
		}

		if (_g372 || _g374 || _g3319)
		{
			int w = _g825._g835(line, "return");
			if (w > -1)
			{
				if (returnTypeInfo != null)
				{
					string r = line.Substring(w + "return".Length).Trim();
					if (returnTypeInfo.AdjustValue(ref r, false))
					{
						line = _g3115.Copyright_LorriVik_g3136(line) + "return " + r;
					}
				}
			}
		}
	}
	public void Copyright_LorriVik_g3796(string name, string field)
	{
		staticLocals.Add(name);
		staticFields.Add(field);
	}
	/// <summary>
	/// Replaces each Static local name with its class-level field, in registration order. Nothing
	/// happens unless the member has a name.
	/// </summary>
	public void _g3797(ref string line)
	{
		if (staticLocals.Count > 0 && _g3753.Length > 0)
		{
			for (int i = 0; i < staticLocals.Count; i++)
			{
				line = _g3115._g3160(line, staticLocals[i], staticFields[i], true, true);
			}
		}
	}

	/// <summary>
	/// Routes one body line of a property with parameters. Lines that are not comment-only have
	/// their trailing comment split off by CommentMarkers._g308 before r is compared with keywords.
	/// In setter mode, lines are re-indented and moved into setterLines, except the _g3268 line. In
	/// getter mode, lines are only re-indented, except the _g3260 line. Outside both modes, lines
	/// that are not accessor starts or the _g3266 keyword line go into otherLines.
	/// </summary>
	public void _g3798(ref string line, out bool moved)
	{
		moved = false;

		string r = line.TrimStart(new char[]{});
		if (! _g3115._g3143(r, 0, CommentMarkers.Copyright_LorriVik_g301, true, true))
		{
			string v;
			CommentMarkers._g308(ref r, out v);
		}

		if (_g3773 && r != _g3229._g3268)
		{
			// Example: with setterIndentation 8, indentationLength 4 and a line indented by 12, i
			// = 12 and v = 4, so the line is rebuilt with 8 spaces. A line indented by 4 or less
			// is left as it is.
			if (setterIndentation > indentationLength)
			{
				int i = line.Length - r.Length;
				int v = setterIndentation - indentationLength;
				if (i > v)
				{
					int x = i - v;
					line = new string(' ', x) + r;
				}
			}

			setterLines.Add(line);
			moved = true;
		}
		else if (_g3772 && r != _g3229._g3260)
		{
			if (getterIndentation > indentationLength)
			{
				int i = line.Length - r.Length;
				int v = getterIndentation - indentationLength;
				if (i > v)
				{
					int x = i - v;
					line = new string(' ', x) + r;
				}
			}
		}
		else if (! _g3773 && ! _g3569.Copyright_LorriVik_g3611(r) && ! _g3772 && ! _g3569._g3612(r) && r != _g3229.Copyright_LorriVik_g3266)
		{
			// Leading empty lines are dropped but still reported as moved, so they disappear from
			// the body.
			if (line.Length > 0 || otherLines.Count > 0)
			{
				otherLines.Add(line);
			}
			moved = true;
		}
	}

	/// <summary>
	/// Flushes otherLines into the list, each right after insertIndex, which is advanced so order
	/// is kept. Only properties flush, and the buffer is cleared afterwards.
	/// </summary>
	public void _g3799(System.Collections.Generic.List<string> lines, ref int insertIndex)
	{
		if (_g374)
		{
			foreach (string q in otherLines)
			{
				insertIndex++;
				lines.Insert(insertIndex, q);
			}
			otherLines.Clear();
		}
	}
	/// <summary>
	/// Same flush, appended to the output with a line break before each line.
	/// </summary>
	public void _g3799(System.Text.StringBuilder output)
	{
		if (_g374)
		{
			foreach (string q in otherLines)
			{
				output.Append("\r\n" + q);
			}
			otherLines.Clear();
		}
	}

	/// <summary>
	/// Emits the set_ method for a property written as methods. Without force, this happens only
	/// when the property is abstract or has a setter. Modifiers are built in this order: access
	/// (setter access first), the shared keyword, then the _g3324, _g3318, _g3325 and _g3310
	/// keywords.
	/// </summary>
	public void _g3800(string line, System.Collections.Generic.List<string> lines, ref int insertIndex, bool force)
	{
		if (_g3765)
		{
			if (force || isAbstract || _g3764)
			{
				string valueName;
				if (_g3759.Length > 0)
				{
					valueName = _g3759;
				}
				else
				{
					valueName = "value";
				}

				string access;
				if (setterAccessModifier.Length > 0)
				{
					access = setterAccessModifier;
				}
				else
				{
					access = accessModifier;
				}
				string modifiers;
				if (access.Length > 0)
				{
					if (_g375)
					{
						modifiers = access + " " + _g3229._g3339 + " ";
					}
					else
					{
						modifiers = access + " ";
					}
				}
				else if (_g375)
				{
					modifiers = _g3229._g3339 + " ";
				}
				else
				{
					modifiers = "";
				}

				if (isVirtual)
				{
					modifiers = modifiers + _g3229._g3324 + " ";
				}
				if (isSealed)
				{
					modifiers = modifiers + _g3229._g3318 + " ";
				}
				if (isOverride)
				{
					modifiers = modifiers + _g3229._g3325 + " ";
				}
				if (isAbstract)
				{
					modifiers = modifiers + _g3229._g3310 + " ";
				}

				string settable = vbParameters;
				// Removes every "_g3320 " and then each "= default" up to the next comma, so
				// optional values are dropped. Example: "a = 1, b = 2" becomes "a, b". The
				// App-level flag checked in the loop stops the method without inserting anything.
				settable = _g3115._g3160(settable, _g3229._g3320 + " ", "", true, true);
				int ar;
				while ((ar = settable.IndexOf('=')) > -1)
				{
					if (App.Copyright_LorriVik_g46)
					{
						return;
					}
					if (settable[ar - 1] == ' ')
					{
						settable = settable.Remove(ar - 1, 1);
						ar--;
					}
					int x;
					int ay = settable.IndexOf(',', ar);
					if (ay > -1)
					{
						x = ay;
					}
					else
					{
						x = settable.Length;
					}
					if (x > -1)
					{
						settable = settable.Remove(ar, x - ar);
					}
					else
					{
						break; //unexpected
					}
				}

				string indentation = _g3115.Copyright_LorriVik_g3136(line);
				string setterDeclaration = indentation + modifiers + _g3229._g3342 + " set_" + _g3753.TrimStart(new char[]{'@'}) + "(" + settable + ", ByVal " + valueName + " " + _g3229._g3234 + " " + vbReturnType + typeArguments + arraySuffix + ")";
				insertIndex++;
				lines.Insert(insertIndex, setterDeclaration);

				// A forced or abstract setter gets only its header. Otherwise the buffered other
				// lines, then the setter lines, then the _g3269 closing line follow it.
				if (! (force || isAbstract))
				{
					_g3799(lines, ref insertIndex);
					foreach (string setterLine in setterLines)
					{
						insertIndex++;
						lines.Insert(insertIndex, setterLine);
					}
					setterLines.Clear();
					insertIndex++;
					lines.Insert(insertIndex, indentation + _g3229._g3269);
				}
			}
		}
	}

	/// <summary>
	/// Writes overloads for a member with optional parameters, described by _g4564._g3835._g2453;
	/// nothing is written when that is null. The parameters come from '[' when
	/// m.SuppressReferenceUpdates is set, otherwise from '('. Each overload drops trailing
	/// parameters and forwards to the full member, passing default values for the dropped ones.
	/// </summary>
	public void Copyright_LorriVik_g3801(string declaration, System.Text.StringBuilder output, string indentation, bool withImplements, string prefix)
	{
		_g4240 m = _g4564._g3835._g2453;
		if (m == null)
		{
			return;
		}
		ConversionNotesManager._g2198(_g394.OverloadedMethodsCreated);

		int before;
		if (m.SuppressReferenceUpdates)
		{
			before = declaration.IndexOf('[');
		}
		else
		{
			before = declaration.IndexOf('(');
		}
		string[] parameters = _g3115.Copyright_LorriVik_g3161(BracketMatching._g320(declaration, before), ',', false);
		string decl = declaration.Substring(0, before);

		// An "override " in the header is removed outright when _g2426 rejects the base type.
		// Otherwise it is removed only when the first base member with the same name, the same
		// parameter count and non-empty ScopeNames has a scope name that _g2425 rejects.
		int before2 = _g3115.Copyright_LorriVik_g3166(decl, "override", 0, true);
		if (before2 > -1)
		{
			string baseType = TypeContext._g3835._g809;
			if (baseType.Length > 0)
			{
				if (_g4564._g3835.Copyright_LorriVik_g2426(baseType, TypeContext._g3835.Copyright_LorriVik_g811))
				{
					System.Collections.Generic.IReadOnlyList<_g4240> bu = _g4564._g3835._g4642(baseType);
					if (bu != null)
					{
						foreach (_g4240 bv in bu)
						{
							if (bv.ScopeNames.Count > 0 && bv.Signature.Copyright_LorriVik_g371 == _g3753 && bv.Signature._g377 == parameterCount)
							{
								for (int i = bv.ScopeNames.Count - 1; i >= 0; i--)
								{
									if (! _g4564._g3835._g2425(bv.ScopeNames[i]))
									{
										decl = decl.Remove(before2, "override".Length + 1);
										break;
									}
								}
								break;
							}
						}
					}
				}
				else
				{
					decl = decl.Remove(before2, "override".Length + 1);
				}
			}
		}

		// One overload per optional parameter. Example: 3 parameters with _g377 = 3 and _g378 = 1
		// give extra = 2. The first overload keeps 2 parameters (g = 2) and the second keeps 1.
		int extra = m.Signature._g377 - m.Signature._g378;
		for (int i = 1; i <= extra; i++)
		{
			GeneratedCodeConstants._g3219();
			if (prefix.Length > 0)
			{
				output.Append(prefix);
			}

			string declParameters = "";
			string declArguments = "";
			string declBlock = "";
			int g = parameters.Length - i;
			for (int x = 0; x < g; x++)
			{
				if (x > 0)
				{
					declParameters += ", ";
					declArguments += ", ";
				}
				declParameters += parameters[x].Trim();
				if (m.Parameters[x].IsByRef)
				{
					declArguments = declArguments + "ref " + m.Parameters[x].Name;
				}
				else
				{
					declArguments += m.Parameters[x].Name;
				}
			}
			for (int x = g; x < parameters.Length; x++)
			{
				m.Parameters[x].ResolveNullDefault();
				if (x > 0)
				{
					declArguments += ", ";
				}
				// A dropped by-ref parameter cannot take a literal, so a temp named
				// GeneratedCodeConstants._g3218 is declared with the default value and passed as
				// ref. Interface and abstract overloads have no body, so they get no declaration.
				if (m.Parameters[x].IsByRef)
				{
					string tempName = GeneratedCodeConstants._g3218;
					if (! (isInterfaceMember || isAbstract))
					{
						declBlock = declBlock + "\r\n" + indentation + GeneratedCodeConstants._g3205 + m.Parameters[x].TypeName + m.Parameters[x].GenericArguments + m.Parameters[x].ArrayBounds + " " + tempName + " = " + m.Parameters[x].DefaultValue + ";";
						_g3470._g3498(ref declBlock);
						StatementConversion.ConvertOperators(ref declBlock);
					}
					declArguments = declArguments + "ref " + tempName;
				}
				else
				{
					declArguments += m.Parameters[x].DefaultValue;
				}
			}

			// The get-style overload is skipped only for a property written as methods that has no
			// getter.
			if (! _g3765 || _g3763)
			{
				string overload;
				if (m.SuppressReferenceUpdates)
				{
					overload = decl + "[" + declParameters + "]";
				}
				else
				{
					overload = decl + "(" + declParameters + ")";
				}
				_g3470._g3498(ref overload);

				// With an implements clause, a fresh instance, seeded by copyStateTo with the
				// shortened list, writes the interface forwarders for this overload.
				if (withImplements)
				{
					_g3728 n = new _g3728();
					copyStateTo(n, declParameters);
					n.Copyright_LorriVik_g3806(ref overload, output, g, m.Parameters);
				}
				StatementConversion.ConvertOperators(ref overload);

				if (isInterfaceMember || isAbstract)
				{
					output.Append("\r\n" + overload + ";");
				}
				else
				{
					// Constructor-like overloads chain with ": this(args)" and keep an empty body.
					if (Copyright_LorriVik_g3771)
					{
						overload = overload + ": this(" + declArguments + ")";
					}
					output.Append("\r\n" + overload);
					output.Append("\r\n" + indentation + "{");
				}

				if (! (isInterfaceMember || isAbstract))
				{
					if (! Copyright_LorriVik_g3771)
					{
						if (declBlock.Length > 0)
						{
							StatementConversion.ConvertOperators(ref declBlock);
							output.Append(declBlock);
						}

						if (m.SuppressReferenceUpdates)
						{
							output.Append("\r\n" + indentation + GeneratedCodeConstants._g3205 + "get");
							output.Append("\r\n" + indentation + GeneratedCodeConstants._g3205 + "{");
						}

						string call;
						// A void header means the forwarding call returns nothing; an indexer
						// overload returns this[args] inside a get block.
						if (_g825._g835(declaration, " void ", 0) > -1)
						{
							call = "" + _g3753 + "(" + declArguments + ");";
						}
						else if (m.SuppressReferenceUpdates)
						{
							call = "return this[" + declArguments + "];";
						}
						else
						{
							call = "return " + _g3753 + "(" + declArguments + ");";
						}
						_g3470._g3498(ref call);

						if (m.SuppressReferenceUpdates)
						{
							output.Append("\r\n" + indentation + GeneratedCodeConstants._g3205 + GeneratedCodeConstants._g3205 + call);
						}
						else
						{
							output.Append("\r\n" + indentation + GeneratedCodeConstants._g3205 + call);
						}

						if (m.SuppressReferenceUpdates)
						{
							output.Append("\r\n" + indentation + GeneratedCodeConstants._g3205 + "}");
						}
					}
					output.Append("\r\n" + indentation + "}\r\n");
				}
			}

			// A property written as methods with a setter also gets a set_ overload. In it the
			// type text becomes void, the name becomes set_name without '@', a value parameter is
			// appended, and the call passes that value last.
			if (_g3765 && _g3764)
			{
				string valueName;
				if (_g3759.Length > 0)
				{
					valueName = _g3759;
				}
				else
				{
					valueName = "value";
				}

				string overload = decl + "(" + declParameters + (declParameters.Length == 0 ? "" : ", ") + _g3760 + " " + valueName + ")";
				overload = _g3115._g3160(overload, _g3760, "void", false, false);
				overload = _g3115._g3160(overload, _g3753, "set_" + _g3753.TrimStart(new char[]{'@'}), false, false);

				declArguments = declArguments + ", " + valueName;

				if (withImplements)
				{
					_g3728 setter = new _g3728();
					copyStateTo(setter, declParameters);
					setter.Copyright_LorriVik_g3806(ref overload, output, g, m.Parameters);
				}
				StatementConversion.ConvertOperators(ref overload);

				if (isInterfaceMember || isAbstract)
				{
					output.Append("\r\n" + overload + ";");
				}
				else
				{
					output.Append("\r\n" + overload);
					output.Append("\r\n" + indentation + "{");
				}
				if (! (isInterfaceMember || isAbstract))
				{
					if (declBlock.Length > 0)
					{
						StatementConversion.ConvertOperators(ref declBlock);
						output.Append(declBlock);
					}

					string call = "set_" + _g3753.TrimStart(new char[]{'@'}) + "(" + declArguments + ");";
					output.Append("\r\n" + indentation + GeneratedCodeConstants._g3205 + call);
					output.Append("\r\n" + indentation + "}\r\n");
				}
			}
		}
	}


	/// <summary>
	/// Rewrites an exit statement. In functions, operators and getters, when the block's collection
	/// is empty, an iterator gets "yield break". A pending temp gives "return temp", or a bare
	/// "return" when block._g4423 already starts with "return". Async members get a bare "return",
	/// and others get the default value. A non-empty collection, and any other member kind, gives a
	/// bare "return". No ';' is added here.
	/// </summary>
	public void _g3802(ref string line, _g4383 block)
	{
		if (_g372 || _g3319 || _g3772)
		{
			if (block.Copyright_LorriVik_g4416.Count == 0)
			{
				if (isIterator)
				{
					line = _g3115.Copyright_LorriVik_g3136(line) + "yield break";
					return;
				}
				else if (tempReturnVariable.Length > 0)
				{
					if (! _g3115._g3143(block._g4423, 0, "return", true, true))
					{
						line = _g3115.Copyright_LorriVik_g3136(line) + "return " + tempReturnVariable;
						return;
					}
					line = _g3115.Copyright_LorriVik_g3136(line) + "return";
					return;
				}
				else if (isAsync)
				{
					line = _g3115.Copyright_LorriVik_g3136(line) + "return";
					return;
				}

				line = _g3115.Copyright_LorriVik_g3136(line) + "return " + defaultReturnValue;
				// Marks the block so insertReturnIfNeeded does not add a second default return.
				if (block._g4419)
				{
					block._g4420.IsActive = false;
				}
			}
			else
			{
				line = _g3115.Copyright_LorriVik_g3136(line) + "return";
				return;
			}
		}
		else
		{
			line = _g3115.Copyright_LorriVik_g3136(line) + "return";
		}
	}

	/// <summary>
	/// Turns a Visual Basic operator header into C# form. A conversion operator (name _g3245) maps
	/// its two keywords to explicit and implicit and names the target type. Any other operator
	/// keyword becomes "type operator". IsTrue and IsFalse become true and false, and Like and
	/// integer division only get notes.
	/// </summary>
	private void convertOperator(ref string declaration, System.Text.StringBuilder output)
	{
		string operatorName = _g3569._g3604(declaration);

		if (string.Equals(operatorName, _g3229._g3245, System.StringComparison.OrdinalIgnoreCase))
		{
			declaration = _g3115._g3160(declaration, _g3229._g3312, "explicit", false, true);
			declaration = _g3115._g3160(declaration, _g3229.Copyright_LorriVik_g3351, "implicit", false, true);
			declaration = _g3115._g3160(declaration, _g3229._g3319 + " " + _g3229._g3245, "operator " + _g3760 + Copyright_LorriVik_g3761 + _g3762, false, true);
			return;
		}

		declaration = _g3115._g3160(declaration, _g3229._g3319, _g3760 + Copyright_LorriVik_g3761 + _g3762 + " operator", false, true);
		if (string.Equals(operatorName, "Like", System.StringComparison.OrdinalIgnoreCase))
		{
			ConversionNotesManager._g2198(_g394.NoEquivalentToOverloadingLikeOperator);
		}
		else if (string.Equals(operatorName, "IsTrue", System.StringComparison.OrdinalIgnoreCase))
		{
			declaration = _g3115._g3160(declaration, "operator IsTrue", "operator true", false, true);
		}
		else if (string.Equals(operatorName, "IsFalse", System.StringComparison.OrdinalIgnoreCase))
		{
			declaration = _g3115._g3160(declaration, "operator IsFalse", "operator false", false, true);
		}

		// The spaced forms are replaced before the bare ones. Otherwise "operator <>" would end up
		// with a double space before "!=".
		declaration = _g3115._g3158(declaration, " <>", " !=", false, true);
		declaration = _g3115._g3158(declaration, "<>", " !=", false, true);
		declaration = _g3115._g3158(declaration, " ><", " !=", false, true);
		declaration = _g3115._g3158(declaration, "><", " !=", false, true);
		declaration = _g3115._g3158(declaration, _g3229._g3315, "!", false, true);
		declaration = _g3115._g3158(declaration, _g3229.Copyright_LorriVik_g3321, "|", false, true);
		declaration = _g3115._g3158(declaration, _g3229._g3322, "||", false, true);
		declaration = _g3115._g3158(declaration, _g3229._g3232, "&", false, true);
		declaration = _g3115._g3158(declaration, _g3229._g3233, "&&", false, true);
		declaration = _g3115._g3158(declaration, _g3229._g3355, "^", false, true);

		if (_g825._g835(declaration, "operator \\") > -1)
		{
			ConversionNotesManager._g2198(_g394.NoEquivalentToOverloadingIntegerDivision);
		}

		// A two-parameter operator + also gets an op_Concatenate method marked SpecialName that
		// returns the sum of the two words CodeWords._g2083 takes from the parameters. If either
		// word is empty, nothing is added.
		if (_g825._g835(declaration, "operator +") > -1 && output != null)
		{
			int w = declaration.IndexOf('(');
			if (w > -1)
			{
				string parameterList = BracketMatching.Copyright_LorriVik_g321(declaration, w);
				if (parameterList.Length > 0)
				{
					string[] q = _g3115.Copyright_LorriVik_g3161(parameterList, ',', false);
					if (q.Length == 2)
					{
						string left = CodeWords._g2083(q[0].Trim(), -1);
						string right = CodeWords._g2083(q[1].Trim(), -1);
						if (left.Length == 0 || right.Length == 0)
						{
							return;
						}
						string indentation = _g3115.Copyright_LorriVik_g3136(declaration);
						string concatenation = declaration;
						concatenation = _g3115._g3160(concatenation, "operator +", "op_Concatenate", false, true);
						ConversionNotesManager._g2199(output, _g394.ConcatenationOperatorForVBAccess);
						output.Append("\r\n" + indentation + "[System.Runtime.CompilerServices.SpecialName]");
						output.Append("\r\n" + concatenation);
						output.Append("\r\n" + indentation + "{");
						output.Append("\r\n" + indentation + GeneratedCodeConstants._g3205 + "return " + left + " + " + right + ";");
						output.Append("\r\n" + indentation + "}");
					}
				}
			}
		}
	}

	/// <summary>
	/// Converts the declaration header in place and fills the fields the body methods read.
	/// parseModifiers must run first, because every later step tests its flags. Iterator and Async
	/// are removed before generic parameters are converted. The return type is handled after the
	/// parameters, so the indexer rewrite can find the already converted parameter list in the
	/// declaration.
	/// </summary>
	public void _g3804(string access, ref string declaration, bool isInterface, bool isInModule, bool excludeStatic, bool convertTypes, bool isExtension, string overrideNamespace, bool useDesignerAccess, bool isAutoImplementedMember, System.Text.StringBuilder output, System.Collections.Generic.List<string> lines, int lineIndex)
	{
		parseModifiers(declaration, access, isInterface, excludeStatic, isInModule | isExtension);
		isIterator = _g3115.Copyright_LorriVik_g3166(declaration, "Iterator ", 0, false) > -1;
		_g3769 = string.Equals(_g3753, "InitializeComponent", System.StringComparison.OrdinalIgnoreCase);
		isAutoImplemented = isAutoImplementedMember;

		Copyright_LorriVik_g3766 = Copyright_LorriVik_g3771;

		if (isIterator)
		{
			removeIterator(ref declaration);
		}

		int async = _g3115.Copyright_LorriVik_g3166(declaration, "Async ", 0, true);
		// Async counts only when no '(' comes before it, so a parameter with that name is not
		// mistaken for the modifier.
		if (async > -1 && declaration.LastIndexOf('(', async) == -1)
		{
			isAsync = true;
			declaration = _g825._g827(declaration, async, "Async ".Length, "async ");
		}

		string between;
		CreateTestApps.ConvertGenericParameters(ref declaration, out between);

		if (isAbstract)
		{
			declaration = _g3115._g3160(declaration, _g3229._g3310 + " ", "abstract ", false, true);
		}

		if (isOverride)
		{
			declaration = _g3115._g3160(declaration, _g3229._g3325 + " ", "override ", false, true);
			// Override declarations get nothing appended from between at the end.
			between = "";
		}
		if (isSealed)
		{
			declaration = _g3115._g3160(declaration, _g3229._g3318 + " ", "sealed ", false, true);
		}
		if (isVirtual)
		{
			declaration = _g3115._g3160(declaration, _g3229._g3324 + " ", "virtual ", false, true);
		}

		declaration = _g3115._g3160(declaration, _g3229._g3248 + " ", "delegate ", false, true);

		bool forceStatic;
		if (access.Length > 0)
		{
			forceStatic = false;
			declaration = _g3115._g3158(declaration, access + " ", AccessModifiers._g537(access) + " ", false, true);
		}
		else
		{
			// With no access text, a constructor-like member in a module, or one that _g3615
			// accepts, is forced static and gets no default access. Other non-interface members
			// get designer access through _g538, or "public " after the leading spaces.
			forceStatic = Copyright_LorriVik_g3771 && (isInModule || _g3569._g3615(declaration));
			if (! (isInterface || forceStatic))
			{
				if (useDesignerAccess)
				{
					bool noNamespace = overrideNamespace.Length == 0;
					AccessModifiers._g538(ref declaration, noNamespace);
				}
				else
				{
					int before = declaration.Length - declaration.TrimStart(new char[]{' '}).Length;
					declaration = declaration.Insert(before, "public ");
				}
			}
		}

		// Module and extension members lacking the shared keyword get static added by addStatic.
		// Otherwise the shared keyword itself is turned into "static ".
		if ((isInModule || isExtension) && ! (isInterface || excludeStatic) && _g3115.Copyright_LorriVik_g3166(declaration, _g3229._g3339 + " ", 0, true) == -1)
		{
			addStatic(ref declaration, forceStatic);
		}
		else if (_g375)
		{
			declaration = _g3115._g3160(declaration, _g3229._g3339 + " ", "static ", false, true);
		}

		ArrayConversion.NormalizeSpacing(ref declaration);

		// openParen is the index just after the first '(', and before2 is the index just before
		// its match. For "void F(a, b)", openParen = 7 and before2 = 10, so the parameter text is
		// "a, b", of length 4.
		int openParen = declaration.IndexOf('(') + 1;
		int before2 = BracketMatching._g323(declaration, openParen - 1) - 1;

		// The text after the closing bracket goes through attribute conversion only when it
		// contains '<'. The constraint clauses it returns are kept in _g3768.
		string after = declaration.Substring(before2 + 2);
		if (after.Trim().IndexOf('<') > -1)
		{
			AttributeConversion.ConvertAttributes(ref after, out string typeParameterConstraintClauses);
			_g3768 = typeParameterConstraintClauses;
			declaration = declaration.Substring(0, before2 + 2) + after;
		}

		string declParameters;
		// For "F()", before2 = openParen - 1, so no parameter conversion runs and the count is 0.
		if (before2 >= openParen)
		{
			int length = 1 + before2 - openParen;
			vbParameters = declaration.Substring(openParen, length);
			declParameters = ParameterConversion.ConvertParameterList(vbParameters, out bool hasSpecialParameter, out bool hasReferenceParameter, convertTypes, false, false, lines, lineIndex);
			_g3770 = hasSpecialParameter;
			_g3767 = hasReferenceParameter;
			if (isExtension)
			{
				declParameters = "this " + declParameters;
			}
			declaration = _g825._g827(declaration, openParen, length, declParameters);
			if (declaration.IndexOf('[') > -1)
			{
				declaration = _g3115._g3160(declaration, "[@ParamArray]", "params", false, true);
				declaration = _g3115._g3160(declaration, "[System.ParamArrayAttribute]", "params", false, true);
				declaration = _g3115._g3160(declaration, "[ParamArrayAttribute]", "params", false, true);
			}
			parameterCount = vbParameters.Length == 0 ? 0 : _g3115.Copyright_LorriVik_g3161(vbParameters, ',', false).Length;
		}
		else
		{
			vbParameters = "";
			declParameters = "";
			parameterCount = 0;
		}

		if (_g374)
		{
			int before3 = _g3115.Copyright_LorriVik_g3166(declaration, _g3229.Copyright_LorriVik_g3331 + " ", 0, true);
			if (before3 > -1 && ! BracketMatching._g334(declaration, before3, _g313.Round))
			{
				_g3763 = true;
				_g3764 = false;
				declaration = _g3115._g3160(declaration, _g3229.Copyright_LorriVik_g3331 + " ", "", false, true);
			}
			else
			{
				int before4 = _g3115.Copyright_LorriVik_g3166(declaration, _g3229._g3354 + " ", 0, true);
				if (before4 > -1 && ! BracketMatching._g334(declaration, before4, _g313.Round))
				{
					_g3764 = true;
					_g3763 = false;
					declaration = _g3115._g3160(declaration, _g3229._g3354 + " ", "", false, true);
				}
				else
				{
					_g3763 = true;
					_g3764 = true;
				}
			}
		}
		else if (_g3319)
		{
			declaration = _g3115._g3160(declaration, "Operator Mod", "Operator %", false, true);
			declaration = _g3115._g3160(declaration, "Operator =", "Operator ==", false, true);
		}
		else if (! _g372)
		{
			declaration = _g3115._g3160(declaration, _g3229._g3342 + " ", "void ", false, true);
		}

		// When _g2454 gives a new name for a non-constructor member, the name is replaced in the
		// header. A type kind other than the default is registered with _g4653 first.
		if (_g3753.Length > 0 && ! Copyright_LorriVik_g3771 && _g4564._g3835._g2454(out string newName, out _g4563 typeKind))
		{
			if (typeKind != _g4563.Copyright_LorriVik_g4564)
			{
				_g4564._g3835._g4653(_g3753, typeKind);
			}

			declaration = _g3115._g3160(declaration, _g3753, newName, false, true);
		}

		if (_g372 || _g374 || _g3319)
		{
			string returnType = _g3569.Copyright_LorriVik_g3606(declaration, out bool isTuple);
			bool isObjectDefault;
			// A missing return type defaults to Object, and the kind keyword is replaced by its
			// converted name.
			if (returnType.Length == 0)
			{
				returnType = "Object";
				isObjectDefault = true;
			}
			else
			{
				isObjectDefault = false;
			}

			if (isObjectDefault)
			{
				_g3760 = TypeNameConverter.ConvertTypeName(returnType);
				if (_g3319)
				{
					convertOperator(ref declaration, output);
				}
				else if (_g372)
				{
					declaration = _g3115._g3158(declaration, _g3229._g372, _g3760, false, true);
				}
				else
				{
					declaration = _g3115._g3158(declaration, _g3229._g374, _g3760, false, true);
				}
			}
			else
			{
				string originalReturnType = returnType;
				string typeArgumentSuffix = "";
				if (! isTuple)
				{
					// For non-tuples, the "(Of ...)" arguments move into the suffix field and the
					// array bounds into arraySuffix. A nullable suffix sets defaultIsNull. A tuple
					// is converted as a parameter list wrapped in parentheses.
					typeArguments = getTypeArguments(returnType);
					if (typeArguments.Length > 0)
					{
						CreateTestApps.ConvertGenericArguments(ref returnType, out typeArgumentSuffix, true, -1, -1);
						Copyright_LorriVik_g3761 = typeArgumentSuffix;
					}
				}

				arraySuffix = "";
				if (! isTuple)
				{
					int w = returnType.IndexOf('(');
					if (w > -1)
					{
						int r = BracketMatching._g343(returnType, w);
						if (r > -1)
						{
							arraySuffix = returnType.Substring(w, 1 + r - w);
						}
					}
				}

				string nullableSuffix = "";
				if (! isTuple)
				{
					ArrayConversion.ExtractArrayBounds(ref returnType, out nullableSuffix, "");
					if (nullableSuffix.Length > 0)
					{
						defaultIsNull = true;
						_g3762 = nullableSuffix;
					}
				}

				if (isTuple)
				{
					bool firstFlag, secondFlag;
					string tupleElements = ParameterConversion.ConvertParameterList(BracketMatching._g320(returnType, 0, returnType.Length - 1), out firstFlag, out secondFlag, false, false, true, lines, lineIndex);
					_g3760 = "(" + tupleElements + ")";
				}
				else
				{
					_g3760 = TypeNameConverter.ConvertTypeName(returnType);
				}

				// The clause is removed using the type text as written, since returnType may have
				// been changed above.
				declaration = _g3115._g3158(declaration, _g3229._g3234 + " " + originalReturnType, "", false, true);
				declaration = declaration.TrimEnd(new char[]{' '});

				if (_g3319)
				{
					convertOperator(ref declaration, output);
				}
				else if (_g372)
				{
					declaration = _g3115._g3158(declaration, _g3229._g372, _g3760 + typeArgumentSuffix + nullableSuffix, false, true);
				}
				else
				{
					declaration = _g3115._g3158(declaration, _g3229._g374, _g3760 + typeArgumentSuffix + nullableSuffix, false, true);
				}
			}

			vbReturnType = returnType;
			returnTypeInfo = new TypeConversionAdjuster(_g3760, Copyright_LorriVik_g3761, _g3762);

			if (_g374)
			{
				if (declParameters.Length > 0)
				{
					// Property parameters become an indexer "this[...]" when _g3569._g3595 accepts
					// the header; the word before " this[" and the _g3247 keyword are dropped.
					// Otherwise the property is flagged to be written as methods. A property
					// without parameters just loses its "()".
					if (_g3569._g3595(declaration))
					{
						isIndexer = true;
						declaration = declaration.Replace("(" + declParameters + ")", " this[" + declParameters + "]");
						int before5 = _g825._g835(declaration, " this[");
						string s = CodeWords._g2083(declaration, before5 - 1);
						declaration = _g3115._g3160(declaration, s + " this", "this", false, false);
						declaration = _g3115._g3160(declaration, _g3229._g3247 + " ", "", false, true);
					}
					else
					{
						_g3765 = true;
					}
				}
				else
				{
					declaration = declaration.Replace("()", "");
				}

				// Interface, abstract and auto-implemented properties written as properties get
				// accessor lists from _g3763 and _g3764.
				if (isInterface || isAbstract || isAutoImplemented)
				{
					if (! _g3765)
					{
						if (_g3763 && _g3764)
						{
							declaration = declaration + " {get; set;}";
						}
						else if (_g3763)
						{
							declaration = declaration + " {get;}";
						}
						else if (_g3764)
						{
							declaration = declaration + " {set;}";
						}
					}
				}
			}
		}

		if (between.Length > 0)
		{
			declaration = declaration + between;
		}
	}
	/// <summary>
	/// Strips access and the virtual, override and new keywords from a copied header, so the
	/// forwarder written by the implementation writer carries none of them.
	/// </summary>
	private void removeModifiers(ref string declaration)
	{
		declaration = _g3115._g3160(declaration, "public ", "", false, true);
		declaration = _g3115._g3160(declaration, "private ", "", false, true);
		declaration = _g3115._g3160(declaration, "protected internal ", "", false, true);
		declaration = _g3115._g3160(declaration, "internal ", "", false, true);
		declaration = _g3115._g3160(declaration, "protected ", "", false, true);
		declaration = _g3115._g3160(declaration, "virtual ", "", false, true);
		declaration = _g3115._g3160(declaration, "override ", "", false, true);
		declaration = _g3115._g3160(declaration, "new ", "", false, true);
	}

	/// <summary>
	/// Implementation writer: for each implemented member it appends a forwarding member that calls
	/// this class's own member. Access text that is empty or equals the _g3329 keyword leaves the
	/// explicit-implementation choice to the options; any other access forces it. An indexer that
	/// implements a member with a different name is switched to explicit implementation and marked
	/// spoofed.
	/// </summary>
	public void Copyright_LorriVik_g3806(ref string declaration, System.Text.StringBuilder output, int argumentCount, System.Collections.Generic.IReadOnlyList<Copyright_LorriVik_g4171> parameters)
	{
		if (_g3765 || implementedMembers == null)
		{
			return;
		}

		bool spoofed = false;
		bool explicitImplementation;
		if (accessModifier.Length == 0 || accessModifier == _g3229._g3329)
		{
			explicitImplementation = Options.ConversionOptions.ExplicitInterfaceImplementation;
		}
		else
		{
			explicitImplementation = true;
		}

		bool accessRemoved;
		if (isIndexer && ! explicitImplementation)
		{
			for (int i = 0; i < implementedMembers.Count; i++)
			{
				string memberName;
				if (implementedMembers[i].LastIndexOf('.') > -1)
				{
					memberName = CodeWords._g2083(implementedMembers[i], -1);
				}
				else
				{
					memberName = implementedMembers[i];
				}

				if (memberName != _g3753)
				{
					spoofed = true;
					explicitImplementation = true;
					break;
				}
			}
		}

		accessRemoved = false;
		for (int i = 0; i < implementedMembers.Count; i++)
		{
			string typeNameWithoutNamespace;
			if (implementedMembers[i].LastIndexOf('.') > -1)
			{
				typeNameWithoutNamespace = CodeWords._g2083(implementedMembers[i], -1);
			}
			else
			{
				typeNameWithoutNamespace = implementedMembers[i];
			}

			// A non-explicit entry with the same name needs no forwarder. Only the header's access
			// is removed, and only once.
			if (typeNameWithoutNamespace == _g3753 && ! explicitImplementation)
			{
				if (! accessRemoved)
				{
					AccessModifiers._g539(ref declaration);
					accessRemoved = true;
				}
				continue;
			}

			string implementation = declaration;

			string initializer;
			if (isIndexer)
			{
				string interfacePart;
				int before = implementedMembers[i].LastIndexOf('.');
				if (before > -1)
				{
					interfacePart = implementedMembers[i].Substring(0, before);
				}
				else
				{
					interfacePart = "";
				}

				// The forwarder's name is replaced with the implemented entry: "Iface.this" for an
				// indexer, "Iface.Member" otherwise. The replacement is found by matching back
				// from the trailing bracket or from the end.
				if (_g825._g832(implementation, ']'))
				{
					int x = BracketMatching._g328(implementation, implementation.Length - 1);
					if (x > -1 && _g3115._g3144(implementation, x - 1, "this", true, true))
					{
						int ay = _g3115._g3169(implementation, "this", x, true);
						implementation = _g825._g827(implementation, ay, "this".Length, interfacePart + ".this");
					}
				}
			}
			else if (_g825._g832(implementation, ')'))
			{
				int before = BracketMatching._g328(implementation, implementation.Length - 1);
				if (before > -1 && _g3115._g3144(implementation, before - 1, _g3753, true, true))
				{
					int ar = _g3115._g3169(implementation, _g3753, before, true);
					implementation = _g825._g827(implementation, ar, _g3753.Length, implementedMembers[i]);
				}
			}
			else if (_g374)
			{
				if (_g825._g832(implementation, '}'))
				{
					int before = BracketMatching._g328(implementation, implementation.Length - 1);
					if (before > -1 && _g3115._g3144(implementation, before - 1, _g3753, true, true))
					{
						int ar = _g3115._g3169(implementation, _g3753, before, true);
						implementation = _g825._g827(implementation, ar, _g3753.Length, implementedMembers[i]);
					}
				}
				else
				{
					int ar = _g3115._g3169(implementation, _g3753, -1, true);
					implementation = _g825._g827(implementation, ar, _g3753.Length, implementedMembers[i]);
				}
			}

			removeModifiers(ref implementation);
			if (isAbstract)
			{
				implementation = _g3115._g3160(implementation, "abstract ", "", false, true);
			}

			// Auto-implemented and abstract headers lose their trailing "{...}" accessor list,
			// because the forwarder writes full accessors.
			if (isAutoImplemented || isAbstract)
			{
				if (_g3115._g3144(implementation, implementation.Length - 1, '}', true))
				{
					int before = implementation.LastIndexOf('{');
					if (before > -1)
					{
						implementation = implementation.Substring(0, before).TrimEnd(new char[]{});
					}
				}
			}

			string indentation = _g3115.Copyright_LorriVik_g3136(declaration);
			initializer = "\r\n" + implementation + "\r\n" + indentation + "{";

			if (_g374)
			{
				string getter, setter;
				if (isIndexer)
				{
					string parameterName;
					int before = _g3115.Copyright_LorriVik_g3166(vbParameters, _g3229._g3234, 0, true);
					if (before > -1)
					{
						parameterName = CodeWords._g2083(vbParameters, before - 1);
					}
					else
					{
						parameterName = CodeWords._g2083(vbParameters, -1);
					}

					// A spoofed indexer forwards to the get_ and set_ methods it is renamed into
					// below, passing the parameter name CodeWords._g2083 finds before the _g3234
					// keyword.
					if (spoofed)
					{
						getter = "this.get_" + _g3753 + "(" + parameterName + ")";
						setter = "this.set_" + _g3753 + "(" + parameterName + ", value)";
					}
					else
					{
						getter = "this[" + parameterName + "]";
						setter = "this[" + parameterName + "] = value";
					}
				}
				else
				{
					getter = "this." + _g3753;
					setter = "this." + _g3753 + " = value";
				}

				if (_g3763)
				{
					initializer = initializer + "\r\n" + indentation + GeneratedCodeConstants._g3205 + "get\r\n" + indentation + GeneratedCodeConstants._g3205 + "{\r\n" + indentation + GeneratedCodeConstants._g3205 + GeneratedCodeConstants._g3205 + "return " + getter + ";\r\n" + indentation + GeneratedCodeConstants._g3205 + "}";
				}

				if (_g3764)
				{
					initializer = initializer + "\r\n" + indentation + GeneratedCodeConstants._g3205 + "set\r\n" + indentation + GeneratedCodeConstants._g3205 + "{\r\n" + indentation + GeneratedCodeConstants._g3205 + GeneratedCodeConstants._g3205 + setter + ";\r\n" + indentation + GeneratedCodeConstants._g3205 + "}";
				}
			}
			else
			{
				if (_g372)
				{
					initializer = initializer + "\r\n" + indentation + GeneratedCodeConstants._g3205 + "return this." + _g3753 + "(";
				}
				else
				{
					initializer = initializer + "\r\n" + indentation + GeneratedCodeConstants._g3205 + "this." + _g3753 + "(";
				}

				// Only the first argumentCount parameters are forwarded. Example: argumentCount 2
				// with a by-ref "a" and a plain "b" gives "return this.Name(ref a, b);" for a
				// function.
				for (int x = 0; x < argumentCount; x++)
				{
					if (parameters[x].IsByRef)
					{
						initializer += "ref ";
					}
					else if (parameters[x].IsOut)
					{
						initializer += "out ";
					}

					initializer += parameters[x].Name;

					if (x < argumentCount - 1)
					{
						initializer = initializer + ", ";
					}
				}

				initializer = initializer + ");";
			}
			StatementConversion.ConvertOperators(ref initializer);

			initializer = initializer + "\r\n" + indentation + "}";

			output.Append(initializer);
		}

		// A spoofed getter header has "this" replaced by the name, and its last square-bracket
		// pair turned into round brackets. The member is then treated as a property written as
		// methods, and buffered setter lines are dropped.
		if (spoofed)
		{
			if (_g3763)
			{
				declaration = _g3115._g3160(declaration, "this", _g3753, false, true);
				int s = declaration.LastIndexOf(']');
				int i = BracketMatching._g328(declaration, s);
				declaration = _g825._g828(declaration, s, ')');
				declaration = _g825._g828(declaration, i, '(');
			}

			isIndexer = false;

			_g3765 = true;
			setterLines.Clear();
		}
	}


	/// <summary>
	/// For functions and members with a getter, when _g3768 is non-empty, the result is "[return: "
	/// followed by _g3768 without its first character. Otherwise it is empty.
	/// </summary>
	public string _g3807 => _g372 || _g3763 ? _g3768.Length > 0 ? "[return: " + _g3768.Substring(1) : "" : "";

	/// <summary>
	/// Appends marker comments after the header. For a static member, the marker is added only when
	/// the name equals the type name. For an instance member, a marker is added for
	/// InitializeComponent (when _g4624 is set) or for Page_Init or OnInit on a page that handles
	/// page init. A separate marker is added when the name equals the type name, so two markers can
	/// appear.
	/// </summary>
	public void _g3808(System.Text.StringBuilder output)
	{
		if (_g375)
		{
			if (_g3753.Length > 0 && _g3753 == TypeContext._g3835._g2363())
			{
				string v = "PrineFenFlag_" + EventWireups.StaticConstructorFlag + TypeContext._g3835._g2372;
				output.Append(" " + CommentMarkers.Copyright_LorriVik_g301 + v);
			}
		}
		else
		{
			if (_g4564._g3835._g4624)
			{
				if (_g3769)
				{
					string v = "PrineFenFlag_" + EventWireups.InitializeComponentFlag + TypeContext._g3835._g2372;
					output.Append(" " + CommentMarkers.Copyright_LorriVik_g301 + v);
				}
			}
			else
			{
				_g4270 page = _g4564._g3835.Copyright_LorriVik_g2421;
				if (page != null && page.HandlesPageInit)
				{
					if (string.Equals(_g3753, "Page_Init", System.StringComparison.OrdinalIgnoreCase) || string.Equals(_g3753, "OnInit", System.StringComparison.OrdinalIgnoreCase))
					{
						string v = "PrineFenFlag_" + EventWireups.PageInitFlag + TypeContext._g3835._g2372;
						output.Append(" " + CommentMarkers.Copyright_LorriVik_g301 + v);
					}
				}
			}

			if (_g3753.Length > 0 && _g3753 == TypeContext._g3835._g2363())
			{
				string v = "PrineFenFlag_" + EventWireups.InstanceConstructorFlag + TypeContext._g3835._g2372;
				output.Append(" " + CommentMarkers.Copyright_LorriVik_g301 + v);
			}
		}
	}
	/// <summary>
	/// Drops buffered lines and records which rewrite a property with parameters received: two
	/// methods, a set method, or a function.
	/// </summary>
	public void _g3809()
	{
		otherLines.Clear();
		if (_g3764)
		{
			setterLines.Clear();
			if (_g3763)
			{
				ConversionNotesManager._g2198(_g394.ParameterizedPropertyDivideIntoTwoMethods);
			}
			else
			{
				ConversionNotesManager._g2198(_g394.ParameterizedPropertyRewrittenAsSet);
			}
		}
		else
		{
			ConversionNotesManager._g2198(_g394.ParameterizedPropertyRewrittenAsFunction);
		}
	}


	/// <summary>
	/// With insertAtStart, "static " goes after the leading prefix. Otherwise it follows a leading
	/// public, private or internal, and a declaration starting with any other word is left as it
	/// is.
	/// </summary>
	private static void addStatic(ref string declaration, bool insertAtStart)
	{
		if (insertAtStart)
		{
			declaration = _g3115.Copyright_LorriVik_g3136(declaration) + "static " + declaration.TrimStart(new char[]{});
		}
		else if (_g3115._g3143(declaration, 0, "public", true, true))
		{
			declaration = _g3115._g3160(declaration, "public ", "public static ", false, true);
		}
		else if (_g3115._g3143(declaration, 0, "private", true, true))
		{
			declaration = _g3115._g3160(declaration, "private ", "private static ", false, true);
		}
		else if (_g3115._g3143(declaration, 0, "internal", true, true))
		{
			declaration = _g3115._g3160(declaration, "internal ", "internal static ", false, true);
		}
	}

	/// <summary>
	/// Removes "Iterator " only when it is a separate word before any '(', not directly followed by
	/// '(' and not right after the _g3234 keyword, so a type or parameter with that name survives.
	/// It returns whether it removed the word.
	/// </summary>
	private static bool removeIterator(ref string declaration)
	{
		int before = _g3115.Copyright_LorriVik_g3166(declaration, "Iterator", 0, false);
		if (before > -1)
		{
			if (before + "Iterator".Length < declaration.Length && declaration[before + "Iterator".Length] != ' ')
			{
				return false;
			}
			int openParen = declaration.IndexOf('(');
			if (openParen > -1)
			{
				if (before > openParen)
				{
					return false;
				}
				else if (_g3115._g3180(declaration, before + "Iterator".Length) == '(')
				{
					return false;
				}
			}

			if (before > 0 && _g3115._g3144(declaration, before - 1, _g3229._g3234, true, true))
			{
				return false;
			}

			declaration = declaration.Remove(before, "Iterator".Length + " ".Length);
			return true;
		}
		return false;
	}
	/// <summary>
	/// Opens a constructor body. When the first body line calls a base, own or MyClass constructor,
	/// it becomes a ": base(...)" or ": this(...)" initializer after the header, and the line
	/// becomes "ignore". Otherwise structs get ": this()" for instance constructors. Either way the
	/// brace and block._g4415 follow, and non-static constructors get the instance-data guard when
	/// _g4641 is set.
	/// </summary>
	public void _g3812(ref string line, _g4383 block, System.Collections.Generic.List<string> lines, int index, System.Text.StringBuilder output, ref string pendingComment, out bool handled)
	{
		handled = false;

		Copyright_LorriVik_g3771 = false;
		if (_g3569.Copyright_LorriVik_g3631(line, out int callMyBase, out int callMe, out int callMyClass))
		{
			string initializer;
			if (callMyBase > -1)
			{
				// Example: "base.New(a, b)" becomes "base(a, b)", and a bare "base.New" becomes
				// "base()" at the next step.
				initializer = _g3115._g3158(line.Trim(), "base.New", "base", false, false);
			}
			else if (callMe > -1)
			{
				initializer = _g3115._g3158(line.Trim(), "this.New", "this", false, false);
			}
			else if (callMyClass > -1)
			{
				initializer = _g3115._g3158(line.Trim(), "MyClass.New", "this", false, false);
			}
			else
			{
				initializer = "";
			}

			if (! _g825._g832(initializer, ')'))
			{
				initializer = initializer + "()";
			}

			bool multiline = false;
			int before = initializer.IndexOf('(');
			// An unmatched bracket means the call continues on later lines. Those lines are
			// appended and marked "ignore" until the brackets match.
			if (BracketMatching._g323(initializer, before) == -1)
			{
				multiline = true;

				for (int i = index + 1; i < lines.Count; i++)
				{
					string after = lines[i].TrimEnd(new char[]{});
					initializer = initializer + "\r\n" + after;
					lines[i] = "ignore";

					if (BracketMatching._g323(initializer, before) > -1)
					{
						break;
					}
				}
			}
			// Argument lists other than "()" go through ConvertFragment; a multiline call gets its
			// leading prefix back first.
			if (! _g825._g833(initializer, "()"))
			{
				if (multiline)
				{
					initializer = _g3115.Copyright_LorriVik_g3136(line) + initializer;
				}

				initializer = _g4383.ConvertFragment(initializer, block._g4413, block, multiline);
				initializer = initializer.Trim().TrimEnd(new char[]{';'});
			}

			// An initializer read as "this[...]" has its square brackets turned into round ones.
			if (initializer.IndexOf('[') > -1 && _g3115._g3143(initializer, 0, "this[", true, true))
			{
				int closeBracket = BracketMatching._g323(initializer, "this".Length);
				initializer = _g825._g828(initializer, "this".Length, '(');
				initializer = _g825._g828(initializer, closeBracket, ')');
			}

			if (index > 0 && _g3115._g3143(lines[index - 1], 0, '#', true))
			{
				output.Append("\r\n" + _g3115.Copyright_LorriVik_g3136(line) + " : " + initializer);
			}
			else
			{
				output.Append(" : " + initializer);
			}

			if (block._g4414.Length > 0)
			{
				output.Append(" //" + block._g4414);
			}

			if (pendingComment.Length > 0)
			{
				output.Append(" //" + pendingComment);
				pendingComment = "";
			}

			int nextLine = OperandScanner._g2539(lines, index + 1);
			// When the next significant line starts with '#', the brace is not written yet and the
			// flag is set instead.
			if (nextLine > -1 && _g3115._g3143(lines[nextLine], 0, '#', true))
			{
				Copyright_LorriVik_g3771 = true;
			}
			else
			{
				output.Append("\r\n" + _g3115.Copyright_LorriVik_g3136(block._g4423) + "{");
			}

			output.Append(block._g4415);

			line = "ignore";
			handled = true;
		}
		else
		{
			if (TypeContext._g3835.Copyright_LorriVik_g2356 == _g353.DotNetStructType && ! _g375)
			{
				output.Append(" : this()");
			}
			if (block._g4414.Length > 0)
			{
				output.Append(" //" + block._g4414);
			}

			if (pendingComment.Length > 0)
			{
				output.Append(" //" + pendingComment);
				pendingComment = "";
			}

			output.Append("\r\n" + _g3115.Copyright_LorriVik_g3136(block._g4423) + "{");
			output.Append(block._g4415);
		}

		if (! _g375 && _g4564._g3835.Copyright_LorriVik_g4641)
		{
			appendInstanceDataInitialization(output, _g3754);
		}
	}
	/// <summary>
	/// The generated guard calls GeneratedCodeConstants._g3210 and then sets
	/// instanceDataInitialized, so in the output that call runs once per instance.
	/// </summary>
	private void appendInstanceDataInitialization(System.Text.StringBuilder output, string indentation)
	{
		output.Append("\r\n" + indentation + GeneratedCodeConstants._g3205 + "if ( ! instanceDataInitialized)");
		output.Append("\r\n" + indentation + GeneratedCodeConstants._g3205 + "{");
		output.Append("\r\n" + indentation + GeneratedCodeConstants._g3205 + GeneratedCodeConstants._g3205 + GeneratedCodeConstants._g3210 + "();");
		output.Append("\r\n" + indentation + GeneratedCodeConstants._g3205 + GeneratedCodeConstants._g3205 + "instanceDataInitialized = true;");
		output.Append("\r\n" + indentation + GeneratedCodeConstants._g3205 + "}");
	}

	/// <summary>
	/// Opens a non-constructor body: it resets the constructor-like flag, adds any trailing
	/// comment, the brace, block._g4415, and the instance-data guard under the same condition as
	/// _g3812.
	/// </summary>
	public void _g3814(_g4383 block, System.Text.StringBuilder output)
	{
		Copyright_LorriVik_g3771 = false;

		if (block._g4414.Length > 0)
		{
			output.Append(" " + CommentMarkers.Copyright_LorriVik_g301 + block._g4414);
		}
		output.Append("\r\n" + _g3115.Copyright_LorriVik_g3136(block._g4423) + "{");
		output.Append(block._g4415);

		if (! _g375 && _g4564._g3835.Copyright_LorriVik_g4641)
		{
			appendInstanceDataInitialization(output, _g3754);
		}
	}
	/// <summary>
	/// Returns the "(Of ...)" part of a type name, or "" when there is none or its bracket is
	/// unmatched. For "List(Of String)", '(' is at 4 and its match at 14, giving "(Of String)".
	/// </summary>
	private static string getTypeArguments(string typeName)
	{
		if (typeName.IndexOf('(') > 0)
		{
			int before = _g3115._g3164(typeName, "(Of", 0, true);
			if (before > -1)
			{
				int v = BracketMatching._g323(typeName, before);
				if (v > -1)
				{
					return typeName.Substring(before, 1 + v - before);
				}
			}
		}
		return "";
	}
}
