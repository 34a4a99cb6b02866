using System;
using System.IO;
using Xunit;

// the converter keeps its state in static classes, so tests run one at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

[CollectionDefinition("Console", DisableParallelization = true)]
public class ConsoleCollection
{
}

/*
Runs a piece of the program and returns what it wrote to the console.
*/
public static class ConsoleOutput
{
	public static string Of(Action action)
	{
		var original = Console.Out;
		var writer = new StringWriter();
		Console.SetOut(writer);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(original);
		}
		return writer.ToString();
	}

	// Main waits for a key only when its input is not redirected, as it is under the test host
	public static string OfMain(params string[] args) => Of(() => typeof(ConsoleCommon).Assembly.EntryPoint.Invoke(null, new object[] { args }));

	// options a test loaded stay for the whole run: a test that loads some clears them after itself
	public static void ClearOptions() =>
		((System.Collections.IDictionary)typeof(OptionsStore).GetField("values", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null)).Clear();
}
