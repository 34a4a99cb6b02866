using System.Collections.Generic;

/*
Base of StatementSyntaxProcessor: a stack of states, each a text with its lines, kind, flag and blocks (as the type
context keeps a type with its type parameters, kind, module flag and constraints); the lines of all states are numbered
outermost first, and the scope is the texts of the states joined by dots.
*/
internal abstract class StatementProcessorBase
{
	internal class ProcessingState
	{
		public ProcessingState(string text, IReadOnlyList<string> lines, StatementKind kind, bool flag, IReadOnlyDictionary<string, List<string>> blocks)
		{
			Text = text;
			Lines = lines ?? new List<string>();
			Kind = kind;
			Flag = flag;
			Blocks = blocks ?? new Dictionary<string, List<string>>();
		}

		public string Text { get; }

		public IReadOnlyList<string> Lines { get; private set; }

		public StatementKind Kind { get; }

		public bool Flag { get; }

		public IReadOnlyDictionary<string, List<string>> Blocks { get; }

		public ProcessingState Clone
		{
			get
			{
				ProcessingState copy = (ProcessingState)MemberwiseClone();
				copy.Lines = new List<string>(Lines);
				return copy;
			}
		}
	}

	private List<string> lines = new List<string>();

	protected Stack<ProcessingState> States { get; private set; } = new Stack<ProcessingState>();

	// the texts of the states, outermost first, joined by dots
	public string ScopeText { get; private set; } = "";

	// numbers the lines of all states again, outermost first
	protected void RebuildLookups()
	{
		lines = new List<string>();
		ProcessingState[] states = States.ToArray();
		for (int i = states.Length - 1; i >= 0; i--)
		{
			lines.AddRange(states[i].Lines);
		}
	}

	// the scope after a state was pushed or popped
	protected void RefreshScope()
	{
		List<string> texts = new List<string>();
		foreach (ProcessingState state in States)
		{
			texts.Insert(0, state.Text);
		}
		ScopeText = string.Join(".", texts);
	}

	// the line at index among the lines of all states ("" when there is none)
	public string GetLineText(int index)
	{
		return index > -1 && index < lines.Count ? lines[index] : "";
	}

	// a copy with copies of the states
	public StatementProcessorBase Clone
	{
		get
		{
			StatementProcessorBase copy = (StatementProcessorBase)MemberwiseClone();
			ProcessingState[] states = States.ToArray();
			copy.States = new Stack<ProcessingState>();
			for (int i = states.Length - 1; i >= 0; i--)
			{
				copy.States.Push(states[i].Clone);
			}
			copy.lines = new List<string>(lines);
			return copy;
		}
	}
}
