/// <summary>
/// Turns comma-separated event references attached to methods into C# subscription statements and
/// writes them into converted output, then tracks which support class sources the output needs.
/// ProcessHandlesClause builds "reference += handler;" statements and routes each one to a queue on
/// _g4564._g3835, chosen by options and field checks. InsertWireups later finds marker text in
/// output lines and drains those queues into the output, grouped by #if/#endif through
/// ConditionalWireup.AppendTo. It then strips the marker from the line. HelperClassManager keeps a
/// static registry of support class texts with per-class used flags, read when writing project
/// items, appended code or files.
/// </summary>
internal sealed class HandlesClauseEntry
{
	private readonly string _handlerName;
	private readonly string _containingClass;
	private readonly string _delegateType;
	private readonly string _eventSourceName;
	private readonly string _eventFullName;
	/// <summary>
	/// Set once TakeSubscriptionsForSource claims the entry, so an entry yields at most one
	/// EventSubscription across all calls.
	/// </summary>
	private bool _isSubscribed;
	public HandlesClauseEntry(string handlerName, string containingClass, string delegateType, string eventSourceName, string eventFullName)
	{
		_handlerName = handlerName;
		_containingClass = containingClass;
		_delegateType = delegateType;
		_eventSourceName = eventSourceName;
		_eventFullName = eventFullName;
		_isSubscribed = false;
	}
	/// <summary>
	/// Returns null when the shared entry list is null, otherwise a list that may be empty. Source
	/// names match case-insensitively, and matched entries are marked, so a second call with the
	/// same source gets an empty list.
	/// </summary>
	public static void TakeSubscriptionsForSource(string sourceName, out System.Collections.Generic.List<EventSubscription> subscriptions)
	{
		subscriptions = null;
		System.Collections.Generic.IReadOnlyList<HandlesClauseEntry> entries = _g4564._g3835._g4655;
		if (!(entries == null))
		{
			subscriptions = new System.Collections.Generic.List<EventSubscription>();
			for (int index = 0; index < entries.Count; index++)
			{
				if (!entries[index]._isSubscribed && string.Equals(entries[index]._eventSourceName, sourceName, System.StringComparison.OrdinalIgnoreCase))
				{
					string eventName;
					// The event name is the text after the last dot, so "Button1.Click" gives
					// "Click"; a name with no dot is used whole.
					int dotIndex = entries[index]._eventFullName.LastIndexOf('.');
					if (dotIndex > -1)
						eventName = entries[index]._eventFullName.Substring(dotIndex + 1);
					else
						eventName = entries[index]._eventFullName;
					subscriptions.Add(new EventSubscription(eventName, entries[index]._handlerName));
					entries[index]._isSubscribed = true;
				}
			}
		}
	}
	/// <summary>
	/// Returns "" for an empty name or a missing list, and also when nothing matches. The name is
	/// passed through CodeWords._g2083 with -1 before the case-insensitive comparison, and the
	/// first matching entry wins.
	/// </summary>
	public static string GetDelegateTypeForHandler(string handlerName)
	{
		if (handlerName.Length > 0)
		{
			System.Collections.Generic.IReadOnlyList<HandlesClauseEntry> entries = _g4564._g3835._g4655;
			if (!(entries == null))
			{
				handlerName = CodeWords._g2083(handlerName, -1);
				for (int index = 0; index < entries.Count; index++)
				{
					if (string.Equals(entries[index]._handlerName, handlerName, System.StringComparison.OrdinalIgnoreCase))
						return entries[index]._delegateType;
				}
			}
		}
		return "";
	}
}
internal sealed class ConditionalWireup
{
	private readonly string _statement;
	private readonly string _condition;
	/// <summary>
	/// Keeps only the _g2394 text of the condition; an empty string means the statement is
	/// unconditional.
	/// </summary>
	public ConditionalWireup(string statement, _g2384 condition)
	{
		_statement = statement;
		_condition = condition._g2394;
	}
	/// <summary>
	/// The caller keeps text and currentCondition across a run of calls. A change of condition
	/// closes an open block and opens a new one. Example: conditions "", "DEBUG", "DEBUG", ""
	/// produce A, "#if DEBUG", B, C, "#endif", D. Callers must add a final "#endif" when
	/// currentCondition is still non-empty afterwards.
	/// </summary>
	public void AppendTo(ref string text, ref string currentCondition, string indent)
	{
		if (_condition != currentCondition)
		{
			if (currentCondition.Length > 0)
				text = text + "\r\n#endif";
			if (_condition.Length > 0)
				text = text + "\r\n#if " + _condition;
		}
		currentCondition = _condition;
		// A line break is added only when text is non-empty, so the first statement gets no
		// leading break unless a directive was written before it.
		if (text.Length > 0)
			text = text + "\r\n";
		text = text + indent + _statement;
	}
}
internal static class EventWireups
{
	/// <summary>
	/// Holds the classes whose generated subscription methods are already written; Reset must run
	/// between conversions or those classes are skipped later.
	/// </summary>
	private static readonly System.Collections.Generic.HashSet<string> _writtenClasses = new System.Collections.Generic.HashSet<string>();
	public static void Reset()
	{
		_writtenClasses.Clear();
	}
	public static void ProcessHandlesClause(string className, _g4383 method, string handlesClause, _g2384 condition)
	{
		// The reference list is split on commas through _g3115, and each part is trimmed; empty
		// parts are ignored.
		string[] eventReferences = _g3115.Copyright_LorriVik_g3161(handlesClause, ',', false);
		for (int index = 0; index < eventReferences.Length; index++)
		{
			string eventReference = eventReferences[index].Trim();
			if (eventReference.Length > 0)
			{
				// A PAGE_LOAD handler listed against BASE.LOAD (any case) is rewritten to
				// subscribe to this.Load.
				if (string.Equals(method._g4418._g3753, "PAGE_LOAD", System.StringComparison.OrdinalIgnoreCase) && string.Equals(eventReference, "BASE.LOAD", System.StringComparison.OrdinalIgnoreCase))
					eventReference = "this.Load";
				string wireup = eventReference + " += " + method._g4418._g3753 + ";";
				// Statements accepted by _g3569._g3589 go straight to _g4564._g3835._g4612, and
				// none of the designer or strict rules below apply to them.
				if (_g3569._g3589(wireup))
				{
					_g4564._g3835._g4612(wireup, condition);
				}
				else
				{
					// An own event needs _g3178 to return 1 for '.' and a "this." or "base."
					// prefix, as in "this.Load". Own events get no field name; otherwise the field
					// name is taken from the reference after that prefix.
					bool isOwnEvent = _g3115._g3178(eventReference, '.') == 1 && (_g825._g830(eventReference, "this.") || _g825._g830(eventReference, "base."));
					string fieldName;
					if (isOwnEvent)
						fieldName = "";
					else if (_g825._g830(eventReference, "this."))
						fieldName = CodeWords.Copyright_LorriVik_g2086(eventReference, "this".Length + 1);
					else if (_g825._g830(eventReference, "base."))
						fieldName = CodeWords.Copyright_LorriVik_g2086(eventReference, "base".Length + 1);
					else
						fieldName = CodeWords.Copyright_LorriVik_g2086(eventReference, 0);
					bool wireInDesigner;
					// Designer wiring is only possible when _g4624 is set.
					// ApplyConvertHandlesStrictlyToDesignerFiles then turns it off entirely, own
					// events always take it, and other references take it when _g4625 accepts the
					// field name.
					if (_g4564._g3835._g4624)
					{
						if (Options.ConversionOptions.ApplyConvertHandlesStrictlyToDesignerFiles)
							wireInDesigner = false;
						else if (isOwnEvent)
							wireInDesigner = true;
						else
							wireInDesigner = _g4564._g3835._g4625(fieldName);
					}
					else
						wireInDesigner = false;
					if (wireInDesigner)
					{
						string delegateType;
						bool useMethodGroup;
						// An empty inferred delegate type means nothing is queued on the designer
						// path. Otherwise the statement is queued as a method group, or as e.g.
						// "button1.Click += new System.EventHandler(button1_Click);".
						delegateType = TypeNameConverter.InferEventHandlerType(true, className, method._g4418._g3753, eventReference, out useMethodGroup);
						if (delegateType.Length > 0)
						{
							if (useMethodGroup)
							{
								_g4564._g3835.Copyright_LorriVik_g4611(wireup, condition);
							}
							else
							{
								string delegateWireup = eventReference + " += new " + delegateType + "(" + method._g4418._g3753 + ");";
								_g4564._g3835.Copyright_LorriVik_g4611(delegateWireup, condition);
							}
						}
					}
					else
					{
						bool applyStrictConversion;
						// Strict handling is off for own events, and off for fields passing _g4622
						// unless ApplyConvertHandlesStrictlyToInitializeComponentFields is set.
						// Under strict handling the statement is queued with a conversion note
						// only when _g4623 rejects the field; when _g4623 accepts it, nothing is
						// queued here.
						if (Options.ConversionOptions.ConvertHandlesStrictly)
						{
							if (isOwnEvent)
								applyStrictConversion = false;
							else if (!Options.ConversionOptions.ApplyConvertHandlesStrictlyToInitializeComponentFields && _g4564._g3835._g4622(fieldName))
								applyStrictConversion = false;
							else
								applyStrictConversion = true;
						}
						else
							applyStrictConversion = false;
						if (applyStrictConversion)
						{
							if (!_g4564._g3835._g4623(fieldName))
							{
								ConversionNotesManager._g2198(_g394.StrictHandlesConversionOnlyAppliesToFieldsDeclaredInSameClass);
								_g4564._g3835._g4610(wireup, method._g4418._g375, condition);
							}
						}
						else
							_g4564._g3835._g4610(wireup, method._g4418._g375, condition);
					}
				}
			}
		}
	}
	/// <summary>
	/// Each flag, joined to the marker prefix and followed by a class name, forms a marker that
	/// InsertWireups looks for in output lines.
	/// </summary>
	public static string InstanceConstructorFlag
	{
		get
		{
			return ":InstanceConstructor:";
		}
	}
	public static string StaticConstructorFlag
	{
		get
		{
			return ":StaticConstructor:";
		}
	}
	public static string InitializeComponentFlag
	{
		get
		{
			return ":InitializeComponent:";
		}
	}
	public static string PageInitFlag
	{
		get
		{
			return ":Page_Init:";
		}
	}
	public static string EndClassFlag
	{
		get
		{
			return ":EndClass:";
		}
	}
	public static string SubscribeMethodName
	{
		get
		{
			return "SubscribeToEvents";
		}
	}
	private static string PageInitSubscribeMethodName
	{
		get
		{
			return "SubscribeToPageInitEvent";
		}
	}
	/// <summary>
	/// Markers are checked in the order EndClass, InitializeComponent, PageInit,
	/// InstanceConstructor, StaticConstructor, and the text after a marker is the class name. Every
	/// branch except InitializeComponent returns, so a PageInit marker on the same line can also be
	/// handled. Indents come from sourceLine's leading text plus one tab.
	/// </summary>
	public static void InsertWireups(string sourceLine, System.Text.StringBuilder builder, ref string line)
	{
		int endClassIndex = _g825._g835(line, "PrineFenFlag_" + EndClassFlag);
		if (endClassIndex > -1)
		{
			AppendSubscriptionMethods(line.Substring(endClassIndex + "PrineFenFlag_".Length + EndClassFlag.Length), builder, _g3115.Copyright_LorriVik_g3136(sourceLine));
			if (endClassIndex > 0)
			{
				// The line keeps only the text before the marker, minus a trailing CommentMarkers
				// value. It is emptied if only whitespace or that value remains, and also when the
				// marker starts the line.
				line = line.Substring(0, endClassIndex).TrimEnd(System.Array.Empty<char>());
				if (_g825._g833(line, CommentMarkers.Copyright_LorriVik_g301))
					line = line.Substring(0, line.Length - CommentMarkers.Copyright_LorriVik_g301.Length).TrimEnd(System.Array.Empty<char>());
				if (line.Trim().Length == 0 || line.Trim() == CommentMarkers.Copyright_LorriVik_g301)
					line = "";
			}
			else
				line = "";
			return;
		}
		int initializeComponentIndex = _g825._g835(line, "PrineFenFlag_" + InitializeComponentFlag);
		if (initializeComponentIndex > -1)
		{
			string className = line.Substring(initializeComponentIndex + "PrineFenFlag_".Length + InitializeComponentFlag.Length);
			System.Collections.Generic.List<ConditionalWireup> wireups = _g4564._g3835._g4614(className);
			if (wireups.Count > 0)
			{
				ConversionNotesManager._g2199(builder, _g394.ConvertedDesignTimeEventHandlerWireups);
				string indent = _g3115._g3189(_g3115.Copyright_LorriVik_g3136(sourceLine) + "\t");
				string text = "";
				string condition = "";
				for (int index = 0; index < wireups.Count; index++)
				{
					// The RemoveAt(index--) pairing keeps the index at 0, so each pass takes the
					// first item and the loop leaves the returned list empty.
					wireups[index].AppendTo(ref text, ref condition, indent);
					wireups.RemoveAt(index--);
				}
				// Closes the block still open after the last statement.
				if (condition.Length > 0)
					text += "\r\n#endif";
				builder.Append("\r\n" + text);
			}
			if (initializeComponentIndex > 0)
			{
				line = line.Substring(0, initializeComponentIndex).TrimEnd(System.Array.Empty<char>());
				if (_g825._g833(line, CommentMarkers.Copyright_LorriVik_g301))
					line = line.Substring(0, line.Length - CommentMarkers.Copyright_LorriVik_g301.Length).TrimEnd(System.Array.Empty<char>());
				if (line.Trim().Length == 0 || line.Trim() == CommentMarkers.Copyright_LorriVik_g301)
					line = "";
			}
			else
				line = "";
		}
		int pageInitIndex = _g825._g835(line, "PrineFenFlag_" + PageInitFlag);
		if (pageInitIndex > -1)
		{
			string pageClassName = line.Substring(pageInitIndex + "PrineFenFlag_".Length + PageInitFlag.Length);
			// Page-init statements are written inline only when _g4624 is false.
			if (!_g4564._g3835._g4624)
			{
				System.Collections.Generic.List<ConditionalWireup> pageWireups = _g4564._g3835._g4613(pageClassName);
				if (pageWireups.Count > 0)
				{
					ConversionNotesManager._g2199(builder, _g394.ConvertedEventHandlerWireups);
					string pageIndent = _g3115._g3189(_g3115.Copyright_LorriVik_g3136(sourceLine) + "\t");
					string pageText = "";
					string pageCondition = "";
					for (int pageIndex = 0; pageIndex < pageWireups.Count; pageIndex++)
					{
						pageWireups[pageIndex].AppendTo(ref pageText, ref pageCondition, pageIndent);
						pageWireups.RemoveAt(pageIndex--);
					}
					if (pageCondition.Length > 0)
						pageText += "\r\n#endif";
					builder.Append("\r\n" + pageText);
				}
			}
			if (pageInitIndex > 0)
			{
				line = line.Substring(0, pageInitIndex).TrimEnd(System.Array.Empty<char>());
				if (_g825._g833(line, CommentMarkers.Copyright_LorriVik_g301))
					line = line.Substring(0, line.Length - CommentMarkers.Copyright_LorriVik_g301.Length).TrimEnd(System.Array.Empty<char>());
				if (line.Trim().Length == 0 || line.Trim() == CommentMarkers.Copyright_LorriVik_g301)
					line = "";
			}
			else
				line = "";
			return;
		}
		int instanceConstructorIndex = _g825._g835(line, "PrineFenFlag_" + InstanceConstructorFlag);
		if (instanceConstructorIndex > -1)
		{
			string constructorClassName = line.Substring(instanceConstructorIndex + "PrineFenFlag_".Length + InstanceConstructorFlag.Length);
			// Here only calls are written, not statements. They target the guarded methods that
			// AppendSubscriptionMethods generates under the same conditions, so the two checks
			// must stay in step.
			if (_g4564._g3835._g4615(constructorClassName).Count > 0)
			{
				string pageInitCallIndent = _g3115._g3189(_g3115.Copyright_LorriVik_g3136(sourceLine) + "\t");
				builder.Append("\r\n" + pageInitCallIndent + PageInitSubscribeMethodName + "();");
			}
			_g4270 classInfo = _g4564._g3835._g2424(constructorClassName);
			if (classInfo == null || !classInfo.HandlesPageInit)
			{
				if (_g4564._g3835._g4613(constructorClassName).Count > 0)
				{
					string subscribeCallIndent = _g3115._g3189(_g3115.Copyright_LorriVik_g3136(sourceLine) + "\t");
					builder.Append("\r\n" + subscribeCallIndent + SubscribeMethodName + "();");
				}
			}
			if (instanceConstructorIndex > 0)
			{
				line = line.Substring(0, instanceConstructorIndex).TrimEnd(System.Array.Empty<char>());
				if (_g825._g833(line, CommentMarkers.Copyright_LorriVik_g301))
					line = line.Substring(0, line.Length - CommentMarkers.Copyright_LorriVik_g301.Length).TrimEnd(System.Array.Empty<char>());
				if (line.Trim().Length == 0 || line.Trim() == CommentMarkers.Copyright_LorriVik_g301)
					line = "";
			}
			else
				line = "";
			return;
		}
		int staticConstructorIndex = _g825._g835(line, "PrineFenFlag_" + StaticConstructorFlag);
		if (staticConstructorIndex > -1)
		{
			AppendStaticWireups(line.Substring(staticConstructorIndex + "PrineFenFlag_".Length + StaticConstructorFlag.Length), builder, _g3115._g3189(_g3115.Copyright_LorriVik_g3136(sourceLine) + "\t"));
			if (staticConstructorIndex > 0)
			{
				line = line.Substring(0, staticConstructorIndex).TrimEnd(System.Array.Empty<char>());
				if (_g825._g833(line, CommentMarkers.Copyright_LorriVik_g301))
					line = line.Substring(0, line.Length - CommentMarkers.Copyright_LorriVik_g301.Length).TrimEnd(System.Array.Empty<char>());
				if (line.Trim().Length == 0 || line.Trim() == CommentMarkers.Copyright_LorriVik_g301)
					line = "";
			}
			else
				line = "";
			return;
		}
	}
	/// <summary>
	/// Does nothing for a class without info, and writes nothing twice for the same class until
	/// Reset. The generated methods use a bool field so repeated calls subscribe only once. Unlike
	/// the inline branches, these lists are read but not drained.
	/// </summary>
	public static void AppendSubscriptionMethods(string className, System.Text.StringBuilder builder, string indent)
	{
		_g4270 classInfo = _g4564._g3835._g2424(className);
		if (classInfo == null)
			return;
		if (!_writtenClasses.Contains(className))
		{
			_writtenClasses.Add(className);
			string memberIndent = _g3115._g3189(indent + "\t");
			string bodyIndent = _g3115._g3189(indent + "\t\t");
			System.Collections.Generic.IReadOnlyList<ConditionalWireup> pageInitWireups = _g4564._g3835._g4615(className);
			if (pageInitWireups.Count > 0)
			{
				string pageInitText = "";
				string pageInitCondition = "";
				for (int index = 0; index < pageInitWireups.Count; index++)
					pageInitWireups[index].AppendTo(ref pageInitText, ref pageInitCondition, bodyIndent);
				if (pageInitCondition.Length > 0)
					pageInitText += "\r\n#endif";
				builder.Append("\r\n");
				// Produces a private flag field and a method that returns when the flag is set,
				// otherwise sets it and runs the page-init statements.
				string pageInitMethod = "\r\n" + memberIndent + "private bool pageInitEventSubscribed = false;\r\n" + memberIndent + "private void " + PageInitSubscribeMethodName + "()\r\n" + memberIndent + "{\r\n" + bodyIndent + "if (pageInitEventSubscribed)\r\n" + bodyIndent + "\treturn;\r\n" + bodyIndent + "else\r\n" + bodyIndent + "\tpageInitEventSubscribed = true;\r\n\r\n" + pageInitText + "\r\n" + memberIndent + "}";
				builder.Append(pageInitMethod + "\r\n");
			}
			if (classInfo == null || !classInfo.HandlesPageInit)
			{
				System.Collections.Generic.List<ConditionalWireup> wireups = _g4564._g3835._g4613(className);
				if (wireups.Count > 0)
				{
					string text = "";
					string condition = "";
					for (int index = 0; index < wireups.Count; index++)
						wireups[index].AppendTo(ref text, ref condition, bodyIndent);
					if (condition.Length > 0)
						text += "\r\n#endif";
					builder.Append("\r\n");
					ConversionNotesManager._g2199(builder, _g394.ConvertedEventHandlerWireups);
					string subscribeMethod = "\r\n" + memberIndent + "private bool EventsSubscribed = false;\r\n" + memberIndent + "private void " + SubscribeMethodName + "()\r\n" + memberIndent + "{\r\n" + bodyIndent + "if (EventsSubscribed)\r\n" + bodyIndent + "\treturn;\r\n" + bodyIndent + "else\r\n" + bodyIndent + "\tEventsSubscribed = true;\r\n\r\n" + text + "\r\n" + memberIndent + "}";
					builder.Append(subscribeMethod + "\r\n");
				}
			}
		}
	}
	public static void AppendStaticWireups(string className, System.Text.StringBuilder builder, string indent)
	{
		// Static statements are written inline at the marker, and the list is drained in the same
		// way as the InitializeComponent branch.
		System.Collections.Generic.List<ConditionalWireup> wireups = _g4564._g3835.Copyright_LorriVik_g4616(className);
		if (wireups.Count > 0)
		{
			ConversionNotesManager._g2199(builder, _g394.ConvertedStaticEventHandlerWireups);
			string text = "";
			string condition = "";
			for (int index = 0; index < wireups.Count; index++)
			{
				wireups[index].AppendTo(ref text, ref condition, indent);
				wireups.RemoveAt(index--);
			}
			if (condition.Length > 0)
				text += "\r\n#endif";
			builder.Append("\r\n" + text);
		}
	}
}
internal sealed class EventSubscription
{
	private readonly string _eventName;
	private readonly string _handlerName;
	public EventSubscription(string eventName, string handlerName)
	{
		_eventName = eventName;
		_handlerName = handlerName;
	}
	public void AppendSubscribe(System.Text.StringBuilder builder, string indent, string target)
	{
		// Writes "target.Event += handler;" after the indent and three copies of
		// GeneratedCodeConstants._g3205; AppendUnsubscribe writes the same with "-=".
		builder.Append("\r\n" + indent + GeneratedCodeConstants._g3205 + GeneratedCodeConstants._g3205 + GeneratedCodeConstants._g3205 + target + "." + _eventName + " += " + _handlerName + ";");
	}
	public void AppendUnsubscribe(System.Text.StringBuilder builder, string indent, string target)
	{
		builder.Append("\r\n" + indent + GeneratedCodeConstants._g3205 + GeneratedCodeConstants._g3205 + GeneratedCodeConstants._g3205 + target + "." + _eventName + " -= " + _handlerName + ";");
	}
}
public static class HelperClassManager
{
	private sealed class HelperClass
	{
		private readonly string _noteName;
		public bool IsUsed;
		public string FileName { get; }
		public string Text { get; }
		public string CompileItem { get; }
		public HelperClass(string noteName, string fileName, string text)
		{
			_noteName = noteName;
			FileName = fileName;
			Text = text;
			CompileItem = "<Compile Include=\"" + FileName + "\" />";
		}
		/// <summary>
		/// A note is recorded only when CurrentLine._g87 is set and the class has a non-empty note
		/// name.
		/// </summary>
		public void MarkUsed()
		{
			IsUsed = true;
			if (CurrentLine._g87 && _noteName.Length > 0)
				Copyright_LorriVik_g291._g294(_noteName);
		}
	}
	/// <summary>
	/// Filled once by the static constructor; each kind maps to one HelperClass whose IsUsed flag
	/// changes over a conversion.
	/// </summary>
	private static readonly System.Collections.Generic.Dictionary<_g4145, HelperClassManager.HelperClass> _helperClasses;
	static HelperClassManager()
	{
		_helperClasses = new System.Collections.Generic.Dictionary<_g4145, HelperClassManager.HelperClass>();
		Initialize();
	}
	private static void Initialize()
	{
		_helperClasses.Clear();
		// File names are a fixed prefix, the class name and App._g78 joined together.
		_helperClasses.Add(_g4145.Collection, new HelperClassManager.HelperClass(HelperClasses.VBCollectionClassName, "Dorbevo" + HelperClasses.VBCollectionClassName + App._g78, HelperClasses.VBCollectionClassText));
		_helperClasses.Add(_g4145.MyComputer, new HelperClassManager.HelperClass(HelperClasses.MyComputerClassName, "DorbevoMyComputer" + App._g78, HelperClasses.MyComputerClassText));
		_helperClasses.Add(_g4145.ThreadSafeObjectProvider, new HelperClassManager.HelperClass(HelperClasses.ThreadSafeObjectProviderClassName, "Dorbevo" + HelperClasses.ThreadSafeObjectProviderClassName + App._g78, HelperClasses.ThreadSafeObjectProviderClassText));
		_helperClasses.Add(_g4145.ConversionHelper, new HelperClassManager.HelperClass(HelperClasses.ConversionHelperClassName, "Dorbevo" + HelperClasses.ConversionHelperClassName + App._g78, HelperClasses.ConversionHelperClassText));
		_helperClasses.Add(_g4145.NumericHelper, new HelperClassManager.HelperClass(HelperClasses.NumericHelperClassName, "Dorbevo" + HelperClasses.NumericHelperClassName + App._g78, HelperClasses.NumericHelperClassText));
		_helperClasses.Add(_g4145.DateHelper, new HelperClassManager.HelperClass(HelperClasses.DateHelperClassName, "Dorbevo" + HelperClasses.DateHelperClassName + App._g78, HelperClasses.DateHelperClassText));
		_helperClasses.Add(_g4145.VBStrings, new HelperClassManager.HelperClass(HelperClasses.VBStringsClassName, "Dorbevo" + HelperClasses.VBStringsClassName + App._g78, HelperClasses.VBStringsClassText));
		_helperClasses.Add(_g4145.VBCasting, new HelperClassManager.HelperClass(HelperClasses.VBCastingClassName, "Dorbevo" + HelperClasses.VBCastingClassName + App._g78, HelperClasses.VBCastingClassText));
	}
	/// <summary>
	/// Each used class adds its Compile element, a line break and _g3205, in dictionary enumeration
	/// order; the result is "" when none are used.
	/// </summary>
	public static string CompileItems
	{
		get
		{
			string items = "";
			foreach (_g4145 kind in _helperClasses.Keys)
			{
				if (_helperClasses[kind].IsUsed)
					items = items + _helperClasses[kind].CompileItem + "\r\n" + GeneratedCodeConstants._g3205;
			}
			return items;
		}
	}
	/// <summary>
	/// Kinds not in the registry are ignored, and MyComputer is never marked while
	/// IncludeMyComputerHelperFile is off.
	/// </summary>
	internal static void MarkUsed(_g4145 kind)
	{
		if (_helperClasses.ContainsKey(kind))
		{
			if (kind == _g4145.MyComputer && !Options.ConversionOptions.IncludeMyComputerHelperFile)
				return;
			_helperClasses[kind].MarkUsed();
		}
	}
	internal static bool IsUsed(_g4145 kind)
	{
		return _helperClasses.ContainsKey(kind) && _helperClasses[kind].IsUsed;
	}
	internal static void ResetAll()
	{
		foreach (_g4145 kind in _helperClasses.Keys)
			_helperClasses[kind].IsUsed = false;
	}
	/// <summary>
	/// Appends each used class under a heading comment and then clears its flag. Reading
	/// CompileItems, AnyUsed or writing files after this sees those classes as unused, so call
	/// order matters. Changing IsUsed during enumeration is allowed because the dictionary itself
	/// is not modified.
	/// </summary>
	internal static void AppendUsedHelperClasses(ref string code)
	{
		foreach (_g4145 kind in _helperClasses.Keys)
		{
			if (_helperClasses[kind].IsUsed)
			{
				string addition = "\r\n\r\n" + CommentMarkers.Copyright_LorriVik_g301 + " Helper class added by " + App.ProductName + ":";
				addition = addition + "\r\n\r\n" + _helperClasses[kind].Text;
				code = code + addition;
				_helperClasses[kind].IsUsed = false;
			}
		}
	}
	/// <summary>
	/// Trims trailing separators of one kind only, e.g. "out\\" becomes "out". Flags stay set after
	/// writing.
	/// </summary>
	public static void WriteUsedHelperClassFiles(string folder, string rootNamespace)
	{
		if (_g825._g832(folder, '\\'))
			folder = folder.TrimEnd(new char[] { '\\' });
		else if (_g825._g832(folder, '/'))
			folder = folder.TrimEnd(new char[] { '/' });
		foreach (_g4145 kind in _helperClasses.Keys)
		{
			if (_helperClasses[kind].IsUsed)
			{
				string text;
				string folderPath = folder;
				char separator = System.IO.Path.DirectorySeparatorChar;
				string filePath = folderPath + separator.ToString() + _helperClasses[kind].FileName;
				text = _helperClasses[kind].Text;
				// Every "namespace My" occurrence becomes e.g. "namespace Root.My" when a root
				// namespace is given.
				if (rootNamespace.Length > 0 && kind == _g4145.MyComputer)
					text = text.Replace("namespace My", "namespace " + rootNamespace + ".My");
				if (!_g825._g833(text, "\r\n"))
					text += "\r\n";
				// Text is forced to end with CRLF before writing, and the encoding's
				// byte-order-mark setting comes from _g1198._g1208.
				_g1198._g1212(filePath, text, new System.Text.UTF8Encoding(_g1198._g1208));
			}
		}
	}
	public static bool AnyUsed
	{
		get
		{
			foreach (_g4145 kind in _helperClasses.Keys)
			{
				if (_helperClasses[kind].IsUsed)
					return true;
			}
			return false;
		}
	}
}
