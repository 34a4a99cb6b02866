using System.Text;
using Xunit;

[Collection("Console")]
public class AppStateTests
{
	[Fact]
	public void CancelFlagIsSeenUnderEveryName()
	{
		App.Copyright_LorriVik_g46 = true;
		try
		{
			Assert.True(App.CancelRequested && App.Cancelled && App.Canceled && App.Cancelling && App.IsCancelled && App.IsCancelling
				&& App.HaltConversion && App.Aborted && App.Abort_Conversion && App.cancelThread && App.Stopping && App.StopRequested);
		}
		finally
		{
			App.Copyright_LorriVik_g46 = false;
		}
		Assert.False(App.CancelRequested || App.Cancelled || App.HaltConversion || App.Aborted || App.StopRequested);
	}

	[Fact]
	public void FinalPassStopsOnlyOnCancelAndMarksTheOutputPartial()
	{
		var output = new StringBuilder("int i = 0;");
		Assert.False(App.OptionStopConvertingTest1Success(1, output));
		Assert.Equal("int i = 0;", output.ToString());

		App.Copyright_LorriVik_g46 = true;
		try
		{
			Assert.True(App.OptionStopConvertingTest1Success(2, output));
		}
		finally
		{
			App.Copyright_LorriVik_g46 = false;
		}
		Assert.StartsWith("int i = 0;\r\n// Instant C#: conversion stopped after 2 lines", output.ToString());
	}

	[Fact]
	public void TimingLogWritesNothingUnlessTurnedOn()
	{
		var off = ConsoleOutput.Of(() =>
		{
			TimingLog._g1075("Dim x As Integer", "MainPass.Execute", "a.vb", false);
			TimingLog._g1074("a.vb", 5, "MP");
		});
		Assert.Equal("", off);

		TimingLog._g1073 = true;
		string on;
		try
		{
			on = ConsoleOutput.Of(() =>
			{
				TimingLog._g1075("Dim x As Integer", "MainPass.Execute", "a.vb", false);
				TimingLog._g1075("x = 1", "MainPass.Execute", "a.vb", true);
				TimingLog._g1074("a.vb", 5, "MP");
			});
		}
		finally
		{
			TimingLog._g1073 = false;
		}
		Assert.Contains("MainPass.Execute a.vb: ", on);
		Assert.Contains("ms: Dim x As Integer", on);
		Assert.Contains("MainPass.Execute (nested) a.vb: ", on);
		Assert.EndsWith("MP a.vb: 5 ms" + System.Environment.NewLine, on);
	}

	[Fact]
	public void FileResetClearsTheCurrentLine()
	{
		CurrentLine._g84 = "Dim x As Integer";
		CurrentLine._g85 = "Dim x As Integer ' count";
		Copyright_LorriVik_g891._g892();
		Assert.Equal("", CurrentLine._g84);
		Assert.Equal("", CurrentLine._g85);
	}
}
