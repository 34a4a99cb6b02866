using System;
using System.IO;
using System.Reflection;
using Xunit;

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

	// Main ends with Console.ReadKey(), which throws when input is redirected, as it is under the test host.
	public static string OfMain(params string[] args) => Of(() =>
	{
		var main = typeof(ConsoleCommon).Assembly.EntryPoint;
		try
		{
			main.Invoke(null, new object[] { args });
		}
		catch (TargetInvocationException e) when (e.InnerException is InvalidOperationException)
		{
		}
	});
}
