using System.Collections.Generic;
using System.IO;
using Xunit;

/* Handles clauses become event subscriptions in the converted class, where the VB events would be wired. */
[Collection("Console")]
public class EventWireupTests
{
	private static string Convert(string vb)
	{
		var code = new CsFormattedCode(vb, false, "t.vb");
		code.Convert();
		return code.ConvertedCode;
	}

	// a module's events are static like its fields and methods, declared with a type or with parameters
	[Fact]
	public void ModuleEventIsStatic()
	{
		string cs = Convert("Module M\r\n    Public Event Ticked As System.EventHandler\r\n    Public Event Beeped(code As Integer)\r\nEnd Module\r\n");
		Assert.Contains("public static event System.EventHandler Ticked;", cs);
		Assert.Contains("public static event BeepedEventHandler Beeped;", cs);
	}

	// a web page's controls exist only from OnInit on: its handlers, not converted strictly, are subscribed there, not in a constructor
	[Fact]
	public void WebPageSubscribesItsHandlersInOnInit()
	{
		Options.ConversionOptions.ConvertHandlesStrictly = false;
		string cs;
		try
		{
			cs = Convert("Partial Class _Default\r\n    Inherits System.Web.UI.Page\r\n    Protected WithEvents Button1 As System.Web.UI.WebControls.Button\r\n"
				+ "    Protected Sub Button1_Click(ByVal sender As Object, ByVal e As System.EventArgs) Handles Button1.Click\r\n    End Sub\r\nEnd Class\r\n");
		}
		finally
		{
			ConsoleOutput.ClearOptions();
		}
		int onInit = cs.IndexOf("override protected void OnInit(EventArgs e)");
		Assert.True(onInit > -1, cs);
		Assert.True(cs.IndexOf("Button1.Click += Button1_Click;") > onInit, cs);
		Assert.DoesNotContain("SubscribeToEvents();", cs);
	}

	// by default a WithEvents field is converted strictly, to a property whose setter moves its handlers to each new value;
	// convert_handles_strictly = false in the options file of a folder keeps the field and subscribes the handlers once
	[Theory]
	[InlineData("", "private Source _src;")]
	[InlineData("convert_handles_strictly = false", "private Source src;")]
	public void OptionsFileSetsWhetherHandlesAreConvertedStrictly(string options, string field)
	{
		string source = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		Directory.CreateDirectory(source);
		File.WriteAllText(Path.Combine(source, "a.vb"), "Class Source\n    Public Event Fired()\nEnd Class\nClass Listener\n    Private WithEvents src As Source\n"
			+ "    Private Sub OnFired() Handles src.Fired\n    End Sub\nEnd Class\n");
		string optionsFile = Path.GetTempFileName();
		File.WriteAllText(optionsFile, options + "\n");
		string target = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		try
		{
			ConsoleOutput.OfMain(source, target, optionsFile);
		}
		finally
		{
			ConsoleOutput.ClearOptions();
		}
		Assert.Contains(field, File.ReadAllText(Path.Combine(target, "a.cs")));
	}

	// a static WithEvents field declared with New (a Module's or a Shared one) gets its first object through its property in the
	// static constructor, as an instance field does in its constructor, so the setter attaches the handlers to it
	[Theory]
	[InlineData("Module", "Keeper", "Private WithEvents src As New Source()")]
	[InlineData("Class", "Holder", "Private Shared WithEvents src As Source = New Source()")]
	public void StaticWithEventsFieldGetsItsFirstObjectThroughItsProperty(string kind, string name, string declaration)
	{
		string cs = Convert("Class Source\r\n    Public Event Fired()\r\nEnd Class\r\n" + kind + " " + name + "\r\n    " + declaration + "\r\n"
			+ "    Private Sub OnFired() Handles src.Fired\r\n    End Sub\r\nEnd " + kind + "\r\n");
		Assert.Contains("private static Source _src;", cs);
		int staticConstructor = cs.IndexOf("static " + name + "()");
		Assert.True(staticConstructor > -1 && cs.IndexOf("src = new Source();", staticConstructor) > -1, cs);
	}

	// a Custom Event's RaiseEvent block becomes the method RaiseEvent calls, beside the event (Shared with a Shared event)
	[Theory]
	[InlineData("", "private void Rung_RaiseEvent(object sender, EventArgs e)")]
	[InlineData("Shared ", "private static void Rung_RaiseEvent(object sender, EventArgs e)")]
	public void CustomEventRaiseEventBlockBecomesAMethod(string shared, string method)
	{
		string cs = Convert("Class Bell" + shared.Length + "\r\n    Public " + shared + "Custom Event Rung As System.EventHandler\r\n"
			+ "        AddHandler(value As System.EventHandler)\r\n        End AddHandler\r\n        RemoveHandler(value As System.EventHandler)\r\n        End RemoveHandler\r\n"
			+ "        RaiseEvent(sender As Object, e As EventArgs)\r\n            Console.WriteLine(\"rung\")\r\n        End RaiseEvent\r\n    End Event\r\n"
			+ "    Public " + shared + "Sub Ring()\r\n        RaiseEvent Rung(Nothing, EventArgs.Empty)\r\n    End Sub\r\nEnd Class\r\n");
		Assert.Contains(method + "\n    {\n        Console.WriteLine(\"rung\");\n    }", cs.Replace("\r", ""));
		Assert.True(cs.IndexOf(method) > cs.IndexOf("remove"), cs);
		Assert.Contains("Rung_RaiseEvent(null, EventArgs.Empty);", cs);
		Assert.DoesNotContain("RaiseEvent(sender", cs);
	}

	// VB lets a handler leave out its event's parameters: in C# it takes those of the event's delegate, a library one read from
	// the runtime (a Handles method's own list, a Sub() lambda's list) or one the event's type declares (AddressOf: a lambda calling the method)
	[Theory]
	[InlineData("    Sub Ding() Handles d.Opened\r\n    End Sub\r\n", "void Ding(object sender, EventArgs e)")]
	[InlineData("    Sub Go()\r\n        AddHandler d.Opened, Sub() Console.WriteLine(1)\r\n    End Sub\r\n", "d.Opened += (sender, e) => Console.WriteLine(1);")]
	[InlineData("    Sub Go()\r\n        AddHandler d.Closed, AddressOf Beep\r\n    End Sub\r\n    Sub Beep()\r\n    End Sub\r\n", "d.Closed += (how) => Beep();")]
	public void HandlerWithoutParametersTakesThoseOfTheEvent(string members, string handler)
	{
		string door = "Door" + members.Length;
		string cs = Convert("Class " + door + "\r\n    Public Event Opened As EventHandler\r\n    Public Event Closed(ByVal how As String)\r\nEnd Class\r\n"
			+ "Class User" + members.Length + "\r\n    Private WithEvents d As " + door + "\r\n" + members + "End Class\r\n");
		Assert.Contains(handler, cs);
	}

	// a handler written without parameters takes those of the event's delegate, here a delegate of a referenced assembly
	[Fact]
	public void HandlerWithoutParametersTakesThoseOfAReferencedDelegate()
	{
		string errors = "";
		BackgroundWork.Instance.AssemblyLoader.Start(new List<string>(), new List<string> { typeof(TickHandler).Assembly.Location });
		BackgroundWork.Instance.AssemblyLoader.GetErrors(out _);
		SecondaryRuleSets.All = new List<InstantCSharpConsole.CSharpCodeSet> { new InstantCSharpConsole.CSharpCodeSet(typeof(TickHandler).Assembly.FullName, false, out _, ref errors) };
		try
		{
			string cs = Convert("Public Class Src\r\n    Public Event Ticked As TickHandler\r\n    Private Sub OnTicked() Handles Me.Ticked\r\n    End Sub\r\nEnd Class\r\n");
			Assert.Contains("private void OnTicked(object sender, int count)", cs);
		}
		finally
		{
			SecondaryRuleSets.All = new List<InstantCSharpConsole.CSharpCodeSet>();
		}
	}
}

public delegate void TickHandler(object sender, int count);
