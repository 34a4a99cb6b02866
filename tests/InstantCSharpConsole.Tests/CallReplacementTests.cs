using System.Collections.Generic;
using Xunit;

/* Rules of the call rewrites of _g2230 and of the state copies of _g898. */
public class CallReplacementTests
{
	[Theory]
	[InlineData("o = CObj(x)", "o = (object)x")]
	[InlineData("o = cobj(a + b)", "o = (object)(a + b)")]
	[InlineData("s = CObj(x).ToString()", "s = ((object)x).ToString()")]
	[InlineData("s = \"CObj(x)\" & MyCObj(y)", "s = \"CObj(x)\" & MyCObj(y)")]
	[InlineData("o = CObj(f(a, (b)))", "o = (object)f(a, (b))")]
	public void ConversionFunctionBecomesCastOutsideStringsAndWords(string line, string expected)
	{
		_g2230._g2248(ref line, "CObj", "object", true);
		Assert.Equal(expected, line);
	}

	[Theory]
	[InlineData(true, "Foo((object)a, (object)b)")]
	[InlineData(false, "Foo((object)a, CObj(b))")]
	public void AllOrFirstCallOnly(bool all, string expected)
	{
		string line = "Foo(CObj(a), CObj(b))";
		_g2230._g2248(ref line, "CObj", "object", all);
		Assert.Equal(expected, line);
	}

	[Theory]
	[InlineData("=", "\"xy\"", "\tSetMid(s, 2, 3, \"xy\")")]
	[InlineData("&=", "t", "\tSetMid(s, 2, 3, Mid(s, 2, 3) & t)")]
	public void AssignmentToCallBecomesCallWithTheValueLast(string assignmentOperator, string value, string expected)
	{
		string text = "\tMid(s, 2, 3) " + assignmentOperator + " " + value;
		_g2230._g2238(ref text, "Mid", 1, assignmentOperator, value, "SetMid");
		Assert.Equal(expected, text);
	}

	[Fact]
	public void CopiedStackKeepsItsOrderAndItemsAreCopiedByTheFunction()
	{
		var stack = new Stack<List<int>>();
		stack.Push(new List<int> { 1 });
		stack.Push(new List<int> { 2 });
		Stack<List<int>> copy = _g898._g717(stack, item => new List<int>(item));

		Assert.Equal(2, copy.Pop()[0]);
		List<int> bottom = copy.Pop();
		bottom.Add(3);
		Assert.Single(stack.ToArray()[1]);
		Assert.Equal(2, stack.Count);
	}
}
