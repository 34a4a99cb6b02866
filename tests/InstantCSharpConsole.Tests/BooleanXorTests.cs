using Xunit;

/* Rule: VB Xor of two Booleans is a Boolean condition in C# ("flag ^ false"); an Integer Xor is still compared with 0. */
[Collection("Console")]
public class BooleanXorTests
{
	[Theory]
	[InlineData("If i = 0 Then\r\n        ElseIf flag Xor False Then\r\n        End If", "else if (flag ^ false)")]
	[InlineData("If i Xor 5 Then i = 0", "if ((i ^ 5) != 0)")]
	public void XorConditionKeepsItsType(string statement, string expected)
	{
		CsFormattedCode code = new CsFormattedCode("Module M\r\n    Sub T(flag As Boolean, i As Integer)\r\n        " + statement + "\r\n    End Sub\r\nEnd Module\r\n", false, "t.vb");
		code.Convert();
		Assert.Contains(expected, code.ConvertedCode);
	}
}
