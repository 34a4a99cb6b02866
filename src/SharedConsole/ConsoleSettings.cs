/* ConsoleSettings: how the console run was started. UseDefaultOptions is set for file and folder runs, where no .vbproj
   supplies Option Strict/Infer, so VbOptionSettings falls back to the options' snippet defaults. */
internal static class ConsoleSettings
{
	internal static bool UseDefaultOptions { get; set; }
}
