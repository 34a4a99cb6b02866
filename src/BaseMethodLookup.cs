using System;

/* BaseMethodLookup: which base class event method an argument names ("MyBase.Load", "base.Init"), BaseMethodKind.None if none. */
internal static class BaseMethodLookup
{
	public static BaseMethodKind FromArgument(string arg)
	{
		string text = arg.Trim();
		int dot = text.IndexOf('.');
		if (dot < 0 || !(string.Equals(text.Substring(0, dot), "MyBase", StringComparison.OrdinalIgnoreCase) || text.Substring(0, dot) == "base"))
		{
			return BaseMethodKind.None;
		}
		return Enum.TryParse(text.Substring(dot + 1), true, out BaseMethodKind kind) ? kind : BaseMethodKind.None;
	}
}
