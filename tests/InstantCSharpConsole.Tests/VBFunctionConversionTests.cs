using Xunit;

/* A VB runtime function with optional parameters (Mid 2-3, InStr 2-4) is converted when called with only its required arguments. */
[Collection("Console")]
public class OptionalArgumentVBFunctionTests
{
	[Theory]
	[InlineData("Dim t As String = Mid(s, 2)", "= s.Substring(1);")]
	[InlineData("Dim i As Integer = InStr(s, \"lo\")", "= s.IndexOf(\"lo\") + 1;")]
	public void CalledWithRequiredArgumentsOnly(string vbLine, string expected)
	{
		string vb = "Module M\r\n    Sub Main()\r\n        Dim s As String = \"hello\"\r\n        " + vbLine + "\r\n    End Sub\r\nEnd Module\r\n";
		var code = new CsFormattedCode(vb, false, "t.vb");
		code.Convert();
		Assert.Contains(expected, code.ConvertedCode);
	}
}

/* A VB runtime function whose name in lower case is a C# keyword (Interaction.Switch) is found in its own case only: the "switch" written for Select Case stays. */
[Collection("Console")]
public class VBFunctionNamedAsCSharpKeywordTests
{
	[Fact]
	public void SelectCaseSwitchIsNotQualifiedAsInteractionSwitch()
	{
		string vb = "Module M\r\n    Sub Main()\r\n        Dim day As Integer = 2\r\n        Select Case day\r\n            Case 1\r\n                Console.WriteLine(1)\r\n        End Select\r\n    End Sub\r\nEnd Module\r\n";
		var code = new CsFormattedCode(vb, false, "t.vb");
		code.Convert();
		Assert.Contains("        switch (day)", code.ConvertedCode);
	}
}

/* The events a class inherits from a user base class are its own names too: one named like a VB runtime function (Beep) is not qualified as it. */
[Collection("Console")]
public class InheritedEventNotVBFunctionTests
{
	[Fact]
	public void InheritedEventKeepsItsName()
	{
		string vb = "Public Class Base\r\n    Public Event Beep As System.EventHandler\r\nEnd Class\r\n\r\nPublic Class Derived\r\n    Inherits Base\r\n    Sub Listen()\r\n        AddHandler Beep, AddressOf Heard\r\n    End Sub\r\n    Sub Heard(sender As Object, e As System.EventArgs)\r\n    End Sub\r\nEnd Class\r\n";
		var code = new CsFormattedCode(vb, false, "t.vb");
		code.Convert();
		Assert.Contains("Beep += Heard;", code.ConvertedCode);
	}
}

/* A method called on a string literal ("a,b,c".Split) is the String's own: a qualifier that is no name is not the VB runtime function's missing one. */
[Collection("Console")]
public class VBFunctionAfterLiteralTests
{
	[Fact]
	public void LiteralsSplitIsNotQualifiedAsStringsSplit()
	{
		var code = new CsFormattedCode("Module M\r\n    Sub Main()\r\n        Dim parts = \"a,b,c\".Split(\",\"c)\r\n    End Sub\r\nEnd Module\r\n", false, "t.vb");
		code.Convert();
		Assert.Contains(" parts = \"a,b,c\".Split(',');", code.ConvertedCode);
	}
}

/* VB runtime functions whose C# form needs its argument fixed: StrDup's one-character string is a char, of a longer String its first one, Oct gives base 8, Hex of an Integer its 32 bits, Fix of a Double a Double, Len of a number is the size of its C# type, CChar of a string literal is its first character, Split by a longer string literal with a limit splits by the whole string, Right of a number takes the end of its text, Oct of a Double gives the base 8 of its Long, Fix of a Long a long and of a String a Double, FormatDateTime with a format not named stays VB's. */
[Collection("Console")]
public class VBFunctionArgumentFormTests
{
	[Theory]
	[InlineData("Console.WriteLine(StrDup(3, \"-\"))", "Console.WriteLine(new string('-', 3));")]
	[InlineData("Console.WriteLine(StrDup(3, \"ab\"))", "Console.WriteLine(new string(\"ab\"[0], 3));")]
	[InlineData("Dim s As String = \"xy\"\r\n        Console.WriteLine(StrDup(3, s))", "Console.WriteLine(new string(s[0], 3));")]
	[InlineData("Console.WriteLine(Oct(8))", "Console.WriteLine(Convert.ToString(8, 8));")]
	[InlineData("Console.WriteLine(Hex(Not 5))", "Console.WriteLine(Convert.ToString(~ 5, 16).ToUpper());")]
	[InlineData("Dim big As Double = 1.5\r\n        Console.WriteLine(Fix(big))", "Console.WriteLine(Math.Truncate(big));")]
	[InlineData("Console.WriteLine(Len(123))", "Console.WriteLine(sizeof(int));")]
	[InlineData("Console.WriteLine(CChar(\"xyz\"))", "Console.WriteLine('x');")]
	[InlineData("Dim parts = Split(\"a, b, c\", \", \", 2)", "parts = \"a, b, c\".Split(new string[] {\", \"}, 2, System.StringSplitOptions.None);")]
	[InlineData("Dim n As Integer = 12345\r\n        Console.WriteLine(Right(n, 2))", "Console.WriteLine(n.ToString().Substring(n.ToString().Length - 2));")]
	[InlineData("Dim d As Double = 10.6\r\n        Console.WriteLine(Oct(d))", "Console.WriteLine(Convert.ToString(Convert.ToInt64(d), 8));")]
	[InlineData("Dim big As Long = 5000000000\r\n        Console.WriteLine(Fix(big))", "Console.WriteLine((long)(big));")]
	[InlineData("Dim s As String = \"3.75\"\r\n        Console.WriteLine(Fix(s))", "Console.WriteLine(Math.Truncate(Convert.ToDouble(s)));")]
	[InlineData("Dim fmt As Microsoft.VisualBasic.DateFormat = DateFormat.LongTime\r\n        Console.WriteLine(FormatDateTime(Today, fmt))", "Console.WriteLine(Microsoft.VisualBasic.Strings.FormatDateTime(DateTime.Today, fmt));")]
	public void ArgumentTakesItsCSharpForm(string vbLine, string expected)
	{
		var code = new CsFormattedCode("Module M\r\n    Sub Main()\r\n        " + vbLine + "\r\n    End Sub\r\nEnd Module\r\n", false, "t.vb");
		code.Convert();
		Assert.Contains(expected, code.ConvertedCode);
	}
}

/* IsNothing(o) becomes o == null, enclosed when an operator beside the call binds more tightly than the comparison. */
[Collection("Console")]
public class IsNothingComparisonTests
{
	[Theory]
	[InlineData("Console.WriteLine(\"is nothing: \" & IsNothing(o))", "Console.WriteLine(\"is nothing: \" + (o == null));")]
	[InlineData("Console.WriteLine(IsNothing(o) & \" done\")", "Console.WriteLine((o == null) + \" done\");")]
	[InlineData("Console.WriteLine(IsNothing(o))", "Console.WriteLine(o == null);")]
	[InlineData("Console.WriteLine(\"x\" & Not IsNothing(o))", "Console.WriteLine(\"x\" + (o != null));")]
	public void ComparisonTakesOnlyTheArgument(string statement, string expected)
	{
		var code = new CsFormattedCode("Module M\r\n    Sub Main()\r\n        Dim o As Object = Nothing\r\n        " + statement + "\r\n    End Sub\r\nEnd Module\r\n", false, "t.vb");
		code.Convert();
		Assert.Contains(expected, code.ConvertedCode);
	}
}

/* A VB runtime enum value written with the bare type name (DateInterval.Month) gets the namespace, so a call left to the runtime and the DateHelper rewrite both name the enum C# finds; a user enum of that name is left as it is. */
[Collection("Console")]
public class VBEnumValueQualifiedTests
{
	[Theory]
	[InlineData("Dim n = DateDiff(DateInterval.Month, d, d)", "DateHelper.DateDiff(DateHelper.DateInterval.Month, d, d);")]
	[InlineData("Dim n = DatePart(DateInterval.Quarter, d)", "DatePart(Microsoft.VisualBasic.DateInterval.Quarter, d);")]
	[InlineData("Dim n = OpenMode.Output", " n = OpenMode.Output;")]
	public void BareEnumValueGetsTheNamespace(string vbLine, string expected)
	{
		string vb = "Enum OpenMode\r\n    Output\r\nEnd Enum\r\nModule M\r\n    Sub Main()\r\n        Dim d As Date = Now\r\n        " + vbLine + "\r\n    End Sub\r\nEnd Module\r\n";
		var code = new CsFormattedCode(vb, false, "t.vb");
		code.Convert();
		Assert.Contains(expected, code.ConvertedCode);
	}
}

/* A type of the program named like a VB runtime function without arguments (Interaction.Command, DateAndTime.Timer) is the program's type. */
[Collection("Console")]
public class VBFunctionNamedLikeAUserTypeTests
{
	[Theory]
	[InlineData("Enum Command\r\n    Start\r\n    Halt\r\nEnd Enum\r\n", "Dim c As Command = Command.Halt", "Command c = Command.Halt;")]
	[InlineData("Class Timer\r\n    Public Shared Ticks As Integer = 3\r\nEnd Class\r\n", "Console.WriteLine(Timer.Ticks)", "Console.WriteLine(Timer.Ticks);")]
	public void TheUserTypeIsNoVBFunction(string type, string vbLine, string expected)
	{
		var code = new CsFormattedCode(type + "Module M\r\n    Sub Main()\r\n        " + vbLine + "\r\n    End Sub\r\nEnd Module\r\n", false, "t.vb");
		code.Convert();
		Assert.Contains(expected, code.ConvertedCode);
	}
}
