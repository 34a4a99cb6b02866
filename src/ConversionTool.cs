/* ConversionTool: the VB keywords and tokens the _g4383 statement rewrites of CSharpConversion.Core.Misc look for, as the pre-pass cases them. */
internal static class ConversionTool
{
	public const string AddHandlerKeyWord = _g3229._g3230;
	public const string AddressOfKeyWord = VBKeywords.AddressOf;
	public const string DimKeyWord = _g3229._g3249;
	public const string ElseKeyWord = _g3229._g3254;
	public const string EndFunctionKeyWord = _g3229._g3258;
	public const string FunctionKeyWord = _g3229._g372;
	public const string IfKeyWord = _g3229._g3295;
	public const string PrivateKeyWord = _g3229._g3328;

	// the token ending an If/ElseIf condition line ("If x Then")
	public const string NewLineToken = _g3229._g3344;

	// the object initializer keyword: "new With {...}" is an anonymous type, "new T() With {...}" a complete creation
	public const string SkipString = _g3229._g3353;

	// VB opens and closes no block with a token: the generated function's body lines stand between its header and End Function
	public const string BlockOpenToken = "";
	public const string BlockCloseToken = "";
}
