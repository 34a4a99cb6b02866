/* A member of a module, type or enum that code elsewhere reaches unqualified: its name, the module (type) holding it,
   that module's namespace and, for a method or property, its signature. Copyright_LorriVik_g3101 qualifies the references. */
internal sealed class Copyright_LorriVik_g3086
{
	// member name
	public readonly string Copyright_LorriVik_g371;

	// the module or type holding it
	public readonly string _g3087;

	// the namespace of that module or type
	public readonly string Copyright_LorriVik_g776;

	// signature of a method or property (null for other members)
	public readonly _g370 _g157;

	// a field with an initializer, or a method whose result is an array; passed on to the name clash check (_g2142._g2164)
	public readonly bool _g2397;

	public Copyright_LorriVik_g3086(string name, string module, string namespaceName)
	{
		Copyright_LorriVik_g371 = name;
		_g3087 = module;
		Copyright_LorriVik_g776 = namespaceName;
	}

	public Copyright_LorriVik_g3086(string name, string module, string namespaceName, bool hasInitializer) : this(name, module, namespaceName)
	{
		_g2397 = hasInitializer;
	}

	public Copyright_LorriVik_g3086(string name, string module, string namespaceName, int parameterCount, int requiredParameterCount, bool isFunction, bool isProperty, bool returnsArray, bool isShared) : this(name, module, namespaceName)
	{
		_g157 = new _g370(name, isFunction, false, isProperty, parameterCount, requiredParameterCount, isShared, false, false);
		_g2397 = returnsArray;
	}
}
