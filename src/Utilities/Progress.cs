using System;

/*
The stages of a single-file conversion: with the timing log on (_g1057), each stage's time is printed.
*/
internal static class Progress
{
	private static int stage;
	private static int stageStart;

	public static void BeginStage()
	{
		stage++;
		stageStart = Environment.TickCount;
	}

	public static void EndStage()
	{
		if (_g1057._g1073)
			Console.WriteLine("stage " + stage + ": " + (Environment.TickCount - stageStart) + " ms");
	}
}
