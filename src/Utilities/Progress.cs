using System;

/*
The stages of a single-file conversion: with the timing log on (TimingLog), each stage's time is printed.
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
		if (TimingLog._g1073)
			Console.WriteLine("stage " + stage + ": " + (Environment.TickCount - stageStart) + " ms");
	}
}
