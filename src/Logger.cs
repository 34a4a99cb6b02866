namespace InstantCSharpConsole
{
	/*
	This class writes trace messages to the trace listeners.
	*/
	internal static class Logger
	{
		public static void Trace(string message) => System.Diagnostics.Trace.WriteLine(message);
	}
}
