/// <summary>
/// Runs the conversion pipeline over one source text and keeps the result in ConvertedCode. Convert
/// cleans the source, then runs five _g3569._g3580 collection passes in a fixed order, one
/// _g4383._g583 rewrite and FinalPass, and restores verbatim sections last. A cancel request
/// checked between stages makes it return early, leaving ConvertedCode as it was, which is empty
/// for a new instance. An empty cleanup result also leaves ConvertedCode empty.
/// </summary>
public sealed class CsFormattedCode
{
	private readonly bool _formatOption;
	private readonly string _sourceName;
	public string SourceCode { get; } = "";
	public string ConvertedCode { get; private set; } = "";

	public CsFormattedCode(string sourceCode, bool formatOption, string sourceName)
	{
		SourceCode = sourceCode;
		_formatOption = formatOption;
		_sourceName = sourceName;
	}

	public void Convert()
	{
		Progress.BeginStage();
		string code;
		int preprocessValue;
		code = CleanupPass.Cleanup(SourceCode, out preprocessValue, false, _sourceName);
		if (App.CancelRequested)
			return;
		Progress.EndStage();
		XmlLiteralConverter.Reset();
		if (code.Length > 0)
		{
			// The flag from _g3578 is computed once and passed unchanged to every collection pass
			// and to the rewrite.
			bool hasCaseConflicts = _g3569._g3578(code);
			_g3569._g3580(code, CollectionPass.TypesIndexersStaticsAndAssemblyBaseClassMembers, hasCaseConflicts, _sourceName);
			if (App.CancelRequested)
				return;
			_g3569._g3580(code, CollectionPass.BaseClasses, hasCaseConflicts, _sourceName);
			if (App.CancelRequested)
				return;
			_g3569._g3580(code, CollectionPass.Members, hasCaseConflicts, _sourceName);
			if (App.CancelRequested)
				return;
			_g3569._g3580(code, CollectionPass.Fields, hasCaseConflicts, _sourceName);
			if (App.CancelRequested)
				return;
			_g3569._g3580(code, CollectionPass.UserBaseClassMembers, hasCaseConflicts, _sourceName);
			if (App.CancelRequested)
				return;
			code = _g4383._g583(code, false, false, hasCaseConflicts, _sourceName);
			if (App.CancelRequested)
				return;
			string formatted;
			int formatValue;
			// Leading line breaks and trailing whitespace are trimmed after FinalPass, before the
			// verbatim restore.
			formatted = FinalPass.Execute(code, out formatValue, _sourceName, _formatOption).TrimStart(new char[] { '\n', '\r' }).TrimEnd();
			if (App.CancelRequested)
				return;
			XmlLiteralConverter.RestoreVerbatimSections(ref formatted);
			Copyright_LorriVik_g2681.Copyright_LorriVik_g3111(ref formatted);
			ConvertedCode = formatted;
		}
	}
}
