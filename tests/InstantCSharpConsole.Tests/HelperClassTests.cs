using System.Reflection;
using Xunit;

/*
The helper class texts written beside converted code: each must declare the class the converters name and every member
they emit a call to, with the CRLF line breaks of the converter's other output. (Their behaviour against the VB runtime
is checked by compiling the texts in a separate project; the test project has no C# compiler.)
*/
public class HelperClassTests
{
	static string Field(string name) => (string)typeof(HelperClasses).GetField(name, BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);

	[Theory]
	[InlineData("VBStrings", "Left", "Right", "Mid", "Replace")]
	[InlineData("NumericHelper", "Val", "IsNumeric")]
	[InlineData("ConversionHelper", "StrReverse", "LSet", "RSet", "MidStatement", "CommandLineArgs")]
	[InlineData("DateHelper", "DateDiff", "IsDate", "DateInterval", "Day", "DayOfYear", "Hour", "Minute", "Month", "Quarter", "Second", "Weekday", "WeekOfYear", "Year")]
	[InlineData("VBCollection", "Add", "Count", "Contains", "Remove", "Clear", "GetEnumerator")]
	[InlineData("VBCasting", "CDbl", "CSng", "CLng", "CInt", "CShort", "CByte", "CSByte", "CULng", "CUInt", "CUShort")]
	[InlineData("MyComputer", "Audio", "Info", "Network")]
	[InlineData("ThreadSafeObjectProvider", "GetInstance")]
	public void ClassTextDeclaresTheClassAndEveryEmittedMember(string kind, params string[] members)
	{
		string name = Field(kind + "ClassName");
		string text = Field(kind + "ClassText");
		Assert.Matches(@"(?m)^\t*internal (static |sealed )?class " + name + @"\b", text);
		foreach (string member in members)
			Assert.Matches(@"(?m)^\t*((public|internal) [^\r\n]*\b" + member + @"\b|" + member + @",?\r$)", text);
		Assert.DoesNotMatch("[^\r]\n", text);
	}
}
