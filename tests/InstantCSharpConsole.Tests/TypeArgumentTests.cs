using Xunit;

/* Rules of type argument lists (_g2059) and of default values (_g1012). */
public class TypeArgumentTests
{
	[Theory]
	[InlineData("Dictionary(Of String, List(Of Integer))", "Dictionary<String, List<Integer>>")]
	[InlineData("F(x, \"(Of T)\")", "F(x, \"(Of T)\")")]
	public void VBTypeArgumentListsBecomeCSharpOnesNestedAndOutsideStrings(string vb, string cs)
	{
		Assert.Equal(cs, _g2059._g2073(vb));
		Assert.Equal(vb.Contains("\"") ? cs : vb, _g2059._g2072(cs));
	}

	[Theory]
	[InlineData("(Of String, Dictionary(Of Integer, Long))", 2, "Dictionary(Of Integer, Long)")]
	[InlineData("<int, List<Tuple<int, int>>>", 2, "List<Tuple<int, int>>")]
	[InlineData("(,)", 2, "")]
	public void ArgumentsAreSplitAtTopLevelCommasOnly(string list, int count, string second)
	{
		Assert.Equal(count, _g2059._g2068(list));
		Assert.Equal(second, _g2059._g2065(list, 1));
	}

	[Theory]
	[InlineData("\tint a, b;", "\tint a = 0, b = 0;")]
	[InlineData("List<int> items;", "List<int> items = null;")]
	[InlineData("decimal d = 1;", "decimal d = 1;")]
	[InlineData("return x;", "return x;")]
	[InlineData("yield break;", "yield break;")]
	public void LocalDeclarationsWithoutInitializerGetTheirTypesDefault(string line, string expected)
	{
		_g1012._g1014(ref line);
		Assert.Equal(expected, line);
	}

	[Theory]
	[InlineData("Integer", true, "0")]
	[InlineData("Integer", false, "null")]
	[InlineData("System.DateTime", false, "DateTime.MinValue")]
	public void TypeNamesAreReadInTheLanguageGiven(string name, bool isVB, string value)
	{
		Assert.Equal(value, _g1012._g1017(name, "", isVB));
	}

	[Theory]
	[InlineData("(Of String, Long)", -1, 1, "", "Long", "")]
	[InlineData("", 0, -1, "Box(Of List(Of Integer))", "List", "(Of Integer)")]
	[InlineData("", 0, -1, "box", "T", "")]
	public void TypeParameterIsResolvedFromCallOrQualifierTypeArguments(string callTypeArguments, int classIndex, int methodIndex, string qualifier, string typeName, string typeArguments)
	{
		string name = "T";
		string arguments = "";
		string suffix = "()";
		_g2059.TryResolve(callTypeArguments, new _g765(classIndex, methodIndex), qualifier, ref name, ref arguments, ref suffix, false);
		Assert.Equal((typeName, typeArguments, "()"), (name, arguments, suffix));
	}
}
