using System.Collections.Generic;

/* _g4383.OutputBuffer: keeps the notes queued for the outer line while a nested conversion (a lambda body) runs on the same state. */
internal sealed partial class _g4383
{
	internal readonly PendingNotes OutputBuffer = new PendingNotes();

	internal sealed class PendingNotes
	{
		private readonly Stack<List<string>> saved = new Stack<List<string>>();

		// the queued notes are set aside; the nested conversion starts with none
		public void Save()
		{
			saved.Push(ConversionNotesManager.TakeQueued());
		}

		// the set-aside notes are queued again for the outer line
		public void Restore()
		{
			ConversionNotesManager.RestoreQueued(saved.Pop());
		}
	}
}
