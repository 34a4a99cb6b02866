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
		code = SourcePreprocessor.Preprocess(SourceCode, out preprocessValue, true, _sourceName);
		if (App.CancelRequested)
			return;
		Progress.EndStage();
		PlaceholderStore.Reset();
		if (code.Length > 0)
		{
			bool hasCaseConflicts = SymbolCollector.HasCaseConflicts(code);
			SymbolCollector.Collect(code, CollectionPass.TypesIndexersStaticsAndAssemblyBaseClassMembers, hasCaseConflicts, _sourceName);
			if (App.CancelRequested)
				return;
			SymbolCollector.Collect(code, CollectionPass.BaseClasses, hasCaseConflicts, _sourceName);
			if (App.CancelRequested)
				return;
			SymbolCollector.Collect(code, CollectionPass.Members, hasCaseConflicts, _sourceName);
			if (App.CancelRequested)
				return;
			SymbolCollector.Collect(code, CollectionPass.Fields, hasCaseConflicts, _sourceName);
			if (App.CancelRequested)
				return;
			SymbolCollector.Collect(code, CollectionPass.UserBaseClassMembers, hasCaseConflicts, _sourceName);
			if (App.CancelRequested)
				return;
			code = ConversionPass.Process(code, false, false, hasCaseConflicts, _sourceName);
			if (App.CancelRequested)
				return;
			string formatted;
			int formatValue;
			formatted = OutputFormatter.Process(code, out formatValue, _sourceName, _formatOption).TrimStart(new char[] { '\n', '\r' }).TrimEnd();
			if (App.CancelRequested)
				return;
			PlaceholderStore.Restore(ref formatted);
			ConvertedCode = formatted;
		}
	}
}
