/// <summary>
/// Keeps one shared current processor whose stack holds labelled special states, each tokenizing
/// its text through SymbolTable.Current when created. PushSpecialState adds a state unless the top
/// one has the same text, then calls RebuildLookups and RefreshScope. The Current* properties read
/// the top state and give an empty label, false or null when the stack is empty. RestoreFrom makes
/// Current a clone of a saved stack's top entry.
/// </summary>
internal sealed class StatementSyntaxProcessor : StatementProcessorBase
{
	private StatementSyntaxProcessor()
	{

	}

	public static void RestoreFrom(System.Collections.Generic.Stack<StatementSyntaxProcessor> savedStates)
	{
		// Current receives a clone rather than the saved instance; an empty savedStates makes Peek
		// throw.
		Current = savedStates.Peek().Clone;
	}

	public StatementSyntaxProcessor Clone
	{
		get
		{
			return (StatementSyntaxProcessor) base.Clone;
		}
	}

	public void PushSpecialState(string text, System.Collections.Generic.IReadOnlyList<string> lines, System.Collections.Generic.IReadOnlyDictionary<string, System.Collections.Generic.List<string>> blocks, StatementKind kind, int position, bool flag, string label)
	{
		// Only the top is compared, so pushing A, A adds one state but A, B, A adds three.
		if (States.Count > 0 && States.Peek().Text == text)
		{
			return;
		}

		SpecialState specialState = new SpecialState(text, lines, kind, position, flag, label, blocks);
		States.Push(specialState);

		RebuildLookups();
		RefreshScope();
	}

	public string CurrentLabel
	{
		get
		{
			if (States.Count > 0)
			{
				// The cast assumes every stacked state is a SpecialState.
				return ((SpecialState)States.Peek()).Label;
			}
			else
			{
				return "";
			}
		}
	}

	public bool CurrentHandled
	{
		get
		{
			if (States.Count > 0)
			{
				return ((SpecialState)States.Peek()).Handled;
			}
			else
			{
				return false;
			}
		}
		set
		{
			// With no states the assignment is dropped.
			if (States.Count > 0)
			{
				((SpecialState)States.Peek()).Handled = value;
			}
		}
	}

	public System.Collections.Generic.IReadOnlyList<Token> CurrentTokens
	{
		get
		{
			if (States.Count > 0)
			{
				return ((SpecialState)States.Peek()).Tokens;
			}
			else
			{
				return null;
			}
		}
	}

	public static StatementSyntaxProcessor Current
	{
		get;
		private set;
	} = new StatementSyntaxProcessor();

	private sealed class SpecialState : StatementProcessorBase.ProcessingState
	{
		public bool Handled;
		public string Label
		{
			get;
		}
		public System.Collections.Generic.IReadOnlyList<Token> Tokens
		{
			get;
			private set;
		}

		public SpecialState(string text, System.Collections.Generic.IReadOnlyList<string> lines, StatementKind kind, int position, bool flag, string label, System.Collections.Generic.IReadOnlyDictionary<string, System.Collections.Generic.List<string>> blocks) : base(text, lines, kind, flag, blocks)
		{
			Label = label;
			// Empty text leaves Tokens null, so CurrentTokens can be null even when a state
			// exists.
			if (Text.Length > 0)
			{
				Tokens = SymbolTable.Current.Tokenize(Text, Text, position);
			}
		}

		public SpecialState Clone
		{
			get
			{
				SpecialState state = (SpecialState) base.Clone;
				state.Tokens = _g898._g717<Token>(Tokens);

				return state;
			}
		}
	}
}
