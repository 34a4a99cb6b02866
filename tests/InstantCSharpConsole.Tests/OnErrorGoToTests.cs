using System.Collections.Generic;
using System.Text;
using Xunit;

public class OnErrorGoToTests
{
	private static _g3458 Scan(params string[] body)
	{
		var lines = new List<string> { "Sub Work()" };
		lines.AddRange(body);
		lines.Add("End Sub");
		var handler = new _g3458();
		int insertIndex = 0;
		handler._g3464(lines, 0, ref insertIndex, "\t", false);
		return handler;
	}

	[Fact]
	public void TopLevelOnErrorGoToBecomesTryWhoseCatchJumpsToTheLabel()
	{
		var handler = Scan("\tOn Error GoTo Failed", "\tRun()", "\tExit Sub", "Failed:", "\tLog()");
		Assert.True(handler._g3462);

		string line = "\tOn Error GoTo Failed";
		handler.Copyright_LorriVik_g3466(ref line);
		Assert.Equal("\ttry\r\n\t{", line);

		string statement = "\tRun()";
		handler._g3468(ref statement);
		Assert.Equal("\t\tRun()", statement);

		var output = new StringBuilder();
		handler._g3467(output, "Failed", out bool handled);
		Assert.True(handled);
		Assert.Equal("\r\n\t}\r\n\tcatch\r\n\t{\r\n\t\tgoto Failed;\r\n\t}", output.ToString());

		string after = "\tLog()";
		handler._g3468(ref after);
		Assert.Equal("\tLog()", after);

		string reset = "\tOn Error GoTo 0";
		handler.Copyright_LorriVik_g3466(ref reset);
		Assert.Equal("", reset);
	}

	[Theory]
	[InlineData("\tIf x Then", "\t\tOn Error GoTo Failed", "\tEnd If", "Failed:")]
	[InlineData("\tOn Error GoTo Failed", "\tOn Error GoTo 0", "Failed:")]
	[InlineData("\tOn Error GoTo 0", "\tRun()")]
	[InlineData("\tOn Error GoTo Failed", "\tRun()")]
	[InlineData("Failed:", "\tOn Error GoTo Failed", "\tRun()")]
	public void OtherShapesStayUnconverted(params string[] body)
	{
		Assert.False(Scan(body)._g3462);
	}
}
