using System.IO;
using Xunit;

[Collection("Console")]
public class StartTests
{
	[Fact]
	public void HelpShowsTheFourCommandLineForms()
	{
		var output = ConsoleOutput.OfMain("-h");

		Assert.Contains("Project conversion example:", output);
		Assert.Contains("File conversion example:", output);
		Assert.Contains("Folder conversion example:", output);
		Assert.Contains("Folder conversion example with an explicit options file:", output);
	}

	[Fact]
	public void NoArgumentsSaysSo()
	{
		Assert.Contains("No command line arguments were provided.", ConsoleOutput.OfMain());
	}

	[Fact]
	public void MissingSourceIsReported()
	{
		var args = new[] { Path.Combine(Path.GetTempPath(), "no such folder", "missing.vb"), Path.GetTempPath() };

		var output = ConsoleOutput.Of(() =>
		{
			ConsoleCommon.InitializeConsoleApp(args, out bool isConsoleApp, out bool linuxLineEnding);
			Assert.False(isConsoleApp);
			ConsoleConverter.Run(args, linuxLineEnding);
		});

		Assert.Contains("does not exist", output);
	}

	[Fact]
	public void OptionsFileValuesAreReadByTheOptions()
	{
		var optionsFile = Path.GetTempFileName();
		File.WriteAllText(optionsFile, "convert_handles_strictly = false\nwarning_level = 2\n");

		ConsoleCommon.InitializeConsoleApp(new[] { Path.GetTempPath(), Path.GetTempPath(), optionsFile }, out bool isConsoleApp, out _);

		Assert.False(isConsoleApp);
		try
		{
			Assert.False(Options.ConversionOptions.ConvertHandlesStrictly);
			Assert.Equal(2, Options.ConversionOptions.WarningLevel);
		}
		finally
		{
			ConsoleOutput.ClearOptions();
		}
	}
}
