using Xunit;

public class DeclaredTypeTests
{
	// the type is everything before the variable name; a generic type keeps its spaces, the initializer is ignored
	[Theory]
	[InlineData("System.IO.StreamReader r = new System.IO.StreamReader(f)", "System.IO.StreamReader")]
	[InlineData("Dictionary<int, string> d", "Dictionary<int, string>")]
	[InlineData("x = 1", "")]
	public void GetDeclaredType_TakesTheTextBeforeTheName(string declaration, string expected)
	{
		Assert.Equal(expected, DataTypeHelperClass.GetDeclaredType(declaration, 0));
	}

	// a Catch variable declared outside its Catch gives its recorded type only for its own name, in any case
	[Theory]
	[InlineData("EX", true)]
	[InlineData("other", false)]
	public void CatchVariable_TranslatesOnlyItsOwnName(string name, bool expected)
	{
		var variable = new _g3053("ex", "ArgumentException", "", "[]");
		Assert.Equal(expected, variable.TryTranslate(name, out string typeName, out _, out string arraySuffix));
		Assert.Equal(expected ? "ArgumentException" : "", typeName);
		Assert.Equal(expected ? "[]" : "", arraySuffix);
	}
}
