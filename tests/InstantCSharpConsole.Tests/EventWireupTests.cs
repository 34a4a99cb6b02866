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

	// a web page's controls exist only from OnInit on: its handlers are subscribed there, not in a constructor
	[Fact]
	public void WebPageSubscribesItsHandlersInOnInit()
	{
		string cs = Convert("Partial Class _Default\r\n    Inherits System.Web.UI.Page\r\n    Protected WithEvents Button1 As System.Web.UI.WebControls.Button\r\n"
			+ "    Protected Sub Button1_Click(ByVal sender As Object, ByVal e As System.EventArgs) Handles Button1.Click\r\n    End Sub\r\nEnd Class\r\n");
		int onInit = cs.IndexOf("override protected void OnInit(EventArgs e)");
		Assert.True(onInit > -1, cs);
		Assert.True(cs.IndexOf("Button1.Click += Button1_Click;") > onInit, cs);
		Assert.DoesNotContain("SubscribeToEvents();", cs);
	}
}
