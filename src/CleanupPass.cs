/*
 * Normalizes VB.NET source text line by line before later conversion steps, using many text
 * rewrites keyed to keywords, operators and literals. Cleanup splits the input into a mutable list
 * and walks it by index. Helper methods join continued lines, multi-line strings, CDATA sections
 * and XML literals into the current entry and mark the consumed entries with the text "ignore".
 * Other helpers insert split-off statements right after the current entry so the loop reaches them
 * next. Static keyword sets are built once in the static constructor, and the interpolation
 * placeholder table is shared between FindInterpolatedStringEnd and JoinMultilineStringLiterals,
 * which empties it on every exit.
 */
using System;
using System.Collections.Generic;
using System.Text;

internal static class CleanupPass
{
	/// <summary>
	/// Fills both keyword sets from the first _g2099 list, skipping any name also present in
	/// _g2099._g2125; names in _g2125 are instead escaped only after a dot by the third pass of
	/// EscapeKeywords. Because every name goes into both sets, IsEscapableKeyword can only succeed
	/// for a casing that differs from the stored one.
	/// </summary>
	static CleanupPass()
	{
		foreach (string name in _g2099.Copyright_LorriVik_g2126)
		{
			if (!_g2099._g2125.Contains(name))
			{
				AlwaysEscapedKeywords.Add(name);
				EscapableKeywords.Add(name);
			}
		}
	
		// The lowercase "system" is added to both sets, so EscapeKeywords prefixes '@' to every
		// match of that exact text, while other casings such as "System" fall only under the
		// case-insensitive EscapableKeywords set.
		AlwaysEscapedKeywords.Add("system");
		EscapableKeywords.Add("system");
	}
	/// <summary>
	/// TempColon and TempDash stand in for ':' and '-' while an XML literal is being joined, so the
	/// colon-splitting and operator checks that run on the line do not act inside the XML text;
	/// RestoreXmlLiteralCharacters puts the characters back.
	/// </summary>
	private const string TempColon = "Prinefen_colon";
	private const string TempDash = "Prinefen_dash";
	private const string TempMultiline = "PrineFenMultiline";
	/// <summary>
	/// Inserted right after the opening quote of a string literal whose closing quote is on a later
	/// line. IsMultilineLiteralStart and later passes look for it to recognize such literals.
	/// </summary>
	public const string MultilineOpenTag = "PrineFenMultilineOpenTag";
	/// <summary>
	/// Inserted just before the closing quote of a joined multi-line literal, pairing with
	/// MultilineOpenTag to mark where the literal ends.
	/// </summary>
	public const string MultilineCloseTag = "PrineFenMultilineCloseTag";
	/// <summary>
	/// Only stripped here, together with the other tags, when a literal never closes. Later passes
	/// can use the public constant.
	/// </summary>
	public const string MultilineSlashRSlashN = "PrineFenMultilineSlashRSlashN";
	/// <summary>
	/// Replaces each doubled quote ("") inside a joined multi-line literal, so that later quote
	/// scanning does not read the pair as the end of the string.
	/// </summary>
	public const string MultilineDoubleQuote = "PrineFenMultilineDoubleQuote";
	/// <summary>
	/// Placed between the physical lines that JoinMultilineStringLiterals merges. It is turned back
	/// into CRLF when the literal has no closing quote and the joined text is commented out.
	/// </summary>
	public const string MultilineLineJoin = "PrineFenMultilineStringLiteralLineJoin";
	/// <summary>
	/// Each interpolation hole that contains a quote is replaced by a key built as this tag, a
	/// running number and this tag again, for example tag + "1" + tag.
	/// </summary>
	private const string InterpolationTag = "prinefen";
	/// <summary>
	/// Shared by FindInterpolatedStringEnd, which increments it per stored hole, and
	/// JoinMultilineStringLiterals, which resets it to zero in its finally block so keys restart
	/// for every line.
	/// </summary>
	private static int interpolationCount = 0;
	/// <summary>
	/// Maps each placeholder key to the original hole text, braces included. It must be cleared
	/// after every use: Dictionary.Add throws on a repeated key, and keys restart from 1 once the
	/// counter is reset.
	/// </summary>
	private static readonly System.Collections.Generic.Dictionary<string, string> interpolationExpressions = new System.Collections.Generic.Dictionary<string, string>();
	/// <summary>
	/// VB type suffix characters. GetTypeNameForSuffix maps each one to a type name,
	/// ConvertDateLiteralsAndTypeCharacters turns them into literal suffix letters, and
	/// ConvertTypeCharacterDeclarations turns them into explicit type clauses.
	/// </summary>
	private static readonly char[] TypeCharacters = new[] {'%', '&', '#', '!', '@', '$'};
	/// <summary>
	/// Statement words whose leading use, followed by a word character, IsVb6Code treats as a sign
	/// of VB6 source.
	/// </summary>
	private static readonly System.Collections.Generic.IReadOnlyList<string> Vb6Statements = new System.Collections.Generic.List<string>(new[] {"Set", "Let", "Kill", "Close", "Open"});
	/// <summary>
	/// Uses the default case-sensitive comparer, so membership depends on exact casing. This is
	/// unlike EscapableKeywords, and IsEscapableKeyword relies on the difference.
	/// </summary>
	private static readonly System.Collections.Generic.HashSet<string> AlwaysEscapedKeywords = new System.Collections.Generic.HashSet<string>();
	/// <summary>
	/// Phases of the scan that finds where an XML literal's root ends: VersionState while inside a
	/// "&lt;?...?&gt;" declaration, CommentState inside "&lt;!--...--&gt;", HierarchyState once a
	/// root element or embedded expression is seen, and NoState before the next '&lt;' is
	/// classified.
	/// </summary>
	private enum XmlLiteralState
	{
		VersionState = 0,
		CommentState = 1,
		HierarchyState = 2,
		NoState = 3
	}
	/// <summary>
	/// Case-insensitive, so a lookup matches a stored keyword in any casing.
	/// </summary>
	private static readonly System.Collections.Generic.HashSet<string> EscapableKeywords = new System.Collections.Generic.HashSet<string>(StringComparer.OrdinalIgnoreCase);
	/// <summary>
	/// Has no body. Calling any static member forces the static constructor to run, so this call
	/// fills the keyword sets ahead of the first conversion.
	/// </summary>
	public static void Initialize()
	{
	}
	/// <summary>
	/// Returns true only for a word that matches a stored keyword when case is ignored but not when
	/// case counts. For example, after the constructor stores "system", "System" returns true (the
	/// case-insensitive set matches, the ordinal set does not), while "system" returns false.
	/// </summary>
	public static bool IsEscapableKeyword(string word)
	{
		if (EscapableKeywords.Contains(word) && !AlwaysEscapedKeywords.Contains(word))
		{
			return true;
		}
	
		return false;
	}
	/// <summary>
	/// Runs three passes over one line. First, bracketed identifiers lose their brackets and gain
	/// '@' where the keyword tests call for it. Second, every exact match of an always-escaped word
	/// gets '@'. Third, keyword member names after a dot get '@'. Every loop returns early when the
	/// App flag checked there is set, leaving the line partly rewritten.
	/// </summary>
	private static void EscapeKeywords(ref string line)
	{
		int i = -1;
		// Each search starts one past the last '[' examined. Rewrites that shorten the line are
		// made at or after i, so the next search never skips an unseen bracket.
		while ((i = _g3115._g3164(line, '[', i + 1)) > -1)
		{
			if (App.Copyright_LorriVik_g46)
			{
				return;
			}
	
			// j is the matching close bracket; an unmatched '[' (j of -1) is left as it is.
			int j = BracketMatching._g323(line, i);
			if (j > -1)
			{
				// Takes the text strictly between the brackets. For "x = [Class]" with i = 4 and j
				// = 10, Substring(5, 5) gives "Class".
				string name = line.Substring(i + 1, j - i - 1);
				if (CodeWords._g2082(name))
				{
					if (i > 0)
					{
						if (name == _g3229._g3248 || name == _g3229.Copyright_LorriVik_g3276)
						{
							string s = line.Substring(0, i).TrimEnd();
							// The bracketed name is replaced by a qualified type name only where a
							// type is expected, which the code recognizes as the trimmed text
							// before '[' ending in As, Is, New or Of.
							if (_g3115._g3144(s, (s.Length - 1), "As", false, true) || _g3115._g3144(s, (s.Length - 1), "Is", false, true) || _g3115._g3144(s, (s.Length - 1), "New", false, true) || _g3115._g3144(s, (s.Length - 1), "Of", false, true))
							{
								if (name == _g3229._g3248)
								{
									line = _g825._g827(line, i, 1 + j - i, "System.Delegate");
								}
								else if (name == _g3229.Copyright_LorriVik_g3276)
								{
									line = _g825._g827(line, i, 1 + j - i, "System.Enum");
								}
	
								// The replacement text contains no '[', so resuming the search
								// after i cannot find it again.
								continue;
							}
						}
					}
	
					// The closing bracket is removed before the opening one because removing i
					// first would shift j one place left and remove the wrong character.
					line = line.Remove(j, 1);
					line = line.Remove(i, 1);
					if (_g2099._g2128(name))
					{
						// '@' takes the place of the removed '['. TrimStart drops any spaces that
						// stood between the bracket and the name.
						line = line.Substring(0, i) + "@" + line.Substring(i).TrimStart();
					}
					else if (_g2099._g2117(name))
					{
						// After the two removals, line[j - 1] is the character that followed the
						// original ']'. So the name stays unescaped when it is a type per _g2770
						// (or the enum name) and is either followed by '.' with an uppercase first
						// letter, or preceded by " As " or " New ".
						bool keepUnescaped = (_g2770.Copyright_LorriVik_g2831(name) || name == _g3229.Copyright_LorriVik_g3276) && ((j - 1 < line.Length && line[j - 1] == '.' && char.IsUpper(name[0])) || _g3115._g3144(line, i - 1, " As ", false, false) || _g3115._g3144(line, i - 1, " New ", false, false));
						if (!keepUnescaped)
						{
							line = line.Substring(0, i) + "@" + line.Substring(i).TrimStart();
						}
					}
				}
			}
		}
	
		// Second pass. Each word in AlwaysEscapedKeywords gets '@' wherever the _g3115 search with
		// the true flag finds it.
		foreach (string s in AlwaysEscapedKeywords)
		{
			int index = -1;
			// After inserting '@' at index, the word starts at index + 1; index++ moves there, and
			// the next search from index + 1 starts past the word's first letter, so the same
			// occurrence is not escaped twice.
			while ((index = _g3115._g3164(line, s, index + 1, true)) > -1)
			{
				line = line.Insert(index, "@");
				index++;
			}
		}
	
		// Third pass, only worth doing when a dot exists because it searches for "." followed by
		// each _g2125 word.
		if (line.IndexOf('.') > -1)
		{
			foreach (string s in _g2099._g2125)
			{
				int index = -1;
				while ((index = _g3115._g3164(line, "." + s, index + 1, false)) > -1)
				{
					if (App.Copyright_LorriVik_g46)
					{
						return;
					}
	
					// continue leaves index at this match, so the next search starts one character
					// later and moves past it.
					if (s == "gettype")
					{
						continue;
					}
	
					string t = line.Substring(0, index);
					// Members reached through System or System.Reflection keep their names
					// unescaped.
					if (_g3115._g3144(t, (t.Length - 1), "System", false, false) || _g3115._g3144(t, (t.Length - 1), "System.Reflection", false, false))
					{
						continue;
					}
	
					// A New member after Me, MyBase or MyClass is left unescaped.
					if (s == "new")
					{
						if (_g3115._g3144(t, (t.Length - 1), "Me", false, false) || _g3115._g3144(t, (t.Length - 1), "MyBase", false, false) || _g3115._g3144(t, (t.Length - 1), "MyClass", false, false))
						{
							continue;
						}
					}
	
					// u is taken from the line itself, so the escaped name keeps the source
					// casing; "x.class" becomes "x.@class". index++ steps past the dot so the next
					// search starts inside the escaped name.
					string u = line.Substring(index + 1, s.Length);
					line = _g825._g827(line, index + 1, s.Length, "@" + u);
					index++;
				}
			}
		}
	}
	/// <summary>
	/// Decides whether a line that starts with REM is a Rem comment and not an identifier that
	/// begins with those letters. A bare "Rem", or Rem followed by whitespace, is a comment. A
	/// fourth character that passes CodeWords._g2080, a digit or '_' means the word continues, so
	/// "REM_x" returns false; any other fourth character counts as a comment.
	/// </summary>
	private static bool IsRemComment(string line)
	{
		if (_g3115._g3143(line, 0, "REM", true, false))
		{
			string s = line.Trim();
			if (s.Length == 3) // Rem
			{
				return true;
			}
	
			if (char.IsWhiteSpace(s[3]))
			{
				return true;
			}
	
			// The Rem must have ended so no type declaration or statement started after the "Rem".
			if (CodeWords._g2080(s[3]) || char.IsDigit(s[3]) || s[3] == '_')
			{
				return false;
			}
	
			return true;
		}
	
		return false;
	}
	/// <summary>
	/// Converts one source unit and returns the rewritten text with CRLF between lines.
	/// codeLineCount receives the entry count minus blank and comment lines, and isModuleLevel
	/// turns off import insertion and enables the OperandScanner._g2565 shortcut. Each entry passes
	/// in a fixed order: joining, comment and Rem handling, literal joining, continuation checks,
	/// then the rewrite chain. An exception in one entry emits a note and the stored line text, and
	/// the loop goes on. The method returns "" when the App flag is set.
	/// </summary>
	public static string Cleanup(string code, out int codeLineCount, bool isModuleLevel, string sourceName)
	{
		// Tick count at the start, used only for the timing log when execution times are shown.
		int startTime = Environment.TickCount;
		codeLineCount = 0;
		// The whole input is rewritten in place by the _g2681 helper before it is split into
		// lines.
		Copyright_LorriVik_g2681._g3110(ref code);
		// A List because entries are inserted and overwritten while the loop walks it.
		List<string> lines = new List<string>(_g3115._g3140(code));
		StringBuilder result = new StringBuilder();
		// joinLine and currentLine carry an unfinished statement into the next iteration; the next
		// entry is appended to currentLine.
		bool joinLine = false;
		string currentLine = "";
		// commentCount and skipCount count comment lines and blank lines; both are subtracted from
		// the total when codeLineCount is set at the end.
		int commentCount = 0;
		int skipCount = 0;
		// getAttribute is true from a line accepted by _g3569._g3593 (with an allowed modifier
		// prefix) until a line equal to _g3229's g3256 word. While it is set, only cast conversion
		// and keyword replacement run.
		bool getAttribute = false;
		bool isQueryContinuation = false;
		bool isAttributeContinuation = false;
		// Once set by the first qualifying line, this flag stops the import text from being
		// appended again.
		bool isOptionStatement = false;
		bool showExecutionTimes = TimingLog._g1073;
		string line = "";
		int index = -1;
		// Count is read on every test, so entries inserted during an iteration are processed on
		// later iterations.
		while (index < lines.Count - 1)
		{
			if (App.Copyright_LorriVik_g46)
			{
				return "";
			}
	
			ConversionNotesManager._g2189();
			string temp = "";
			try
			{
				// linesAdded marks where the last inserted entry went. Each insertion uses
				// ++linesAdded, so several split-off lines stay in source order after the current
				// one: with index 5, two inserted lines go to 6 and 7.
				index++;
				int linesAdded = index;
				// Trims trailing carriage returns and zero-width spaces that the line split may
				// leave behind.
				line = lines[index].TrimEnd('\r', '\u200B');
				// Entries already merged into an earlier line were overwritten with "ignore" and
				// produce no output.
				if (line == "ignore")
				{
					continue;
				}
	
				// A carriage return left inside the line splits it; the text after it becomes the
				// next entry.
				int position = line.IndexOf('\r');
				if (position > -1)
				{
					linesAdded++;
					lines.Insert(linesAdded, line.Substring(position + 1));
					line = line.Substring(0, position);
				}
	
				// Saved so the catch block can emit the line being processed when a rewrite
				// throws.
				CurrentLine._g84 = line;
				if (showExecutionTimes)
				{
					TimingLog._g1075(line, "CleanupPass", sourceName, false);
				}
	
				// On the first non-empty, non-'#' entry when not joining and not at module level,
				// with the project imports option at zero, import text may be written to the
				// result ahead of the code.
				if (joinLine == false && isModuleLevel == false && isOptionStatement == false && Options.ConversionOptions.ProjectLevelImportsConversion == 0 && line.Length > 0
					&& !_g3115._g3143(line, 0, '#', true))
				{
					// The entry must be a documentation comment or no comment at all, and must not
					// start with "Option ", so the imports end up after any Option statements.
					if (_g825._g830(line, "'''") || !_g3115._g3143(line, 0, CommentMarkers._g300, true, true))
					{
						if (!_g3115._g3143(line, 0, "Option ", true, false))
						{
							isOptionStatement = true;
							bool previousLineHasCode = index > 0 && lines[index - 1].Trim().Length > 0;
							bool optionStatementConverted = false;
							GlobalData.Instance.AppendAdditionalImports(code, result, previousLineHasCode, ref optionStatementConverted);
							GlobalData.Instance.AppendProjectImports(code, result, previousLineHasCode, ref optionStatementConverted);
	
							if (optionStatementConverted)
							{
								// When imports were written and the next entry is not blank, a
								// blank line keeps them apart from the code.
								if (index + 1 >= lines.Count || lines[index + 1].Trim().Length != 0)
								{
									result.Append("\r\n");
								}
							}
						}
					}
				}
	
				if (joinLine == false)
				{
					if (line.Length > 0)
					{
						// A line that starts with the _g3229 g3297 word followed by '<' raises the
						// XML namespace note and is written out commented.
						if (_g3115._g3143(line, 0, _g3229._g3297 + " <", true, true) || _g3115._g3143(line, 0, _g3229._g3297 + "<", true, true))
						{
							ConversionNotesManager._g2198(_g394.TargetLanguageDoesNotAllowImportingXMLNamespaces);
							line = CommentMarkers._g310(line);
							AppendLine(result, line, temp);
							continue;
						}
						else if (_g3115._g3143(line, 0, _g3229._g3297 + " ", true, false) && line.IndexOf(',') > -1)
						{
							int importsIndex = _g3115._g3164(line, _g3229._g3297 + " ", 0, false);
							string[] namespaces = _g3115.Copyright_LorriVik_g3161(line.Substring(importsIndex + (_g3229._g3297 + " ").Length).Trim(), ',', false);
							if (namespaces.Length > 1)
							{
								string currentPrefix = _g3115.Copyright_LorriVik_g3136(line);
								for (int i = 0; i < namespaces.Length; i++)
								{
									linesAdded++;
									lines.Insert(linesAdded, currentPrefix + _g3229._g3297 + " " + namespaces[i].Trim());
								}
	
								continue;
							}
						}
					}
				}
	
				// Captured before joinLine is reset so the comment, Rem and blank-line checks
				// below skip text that continues an earlier line.
				bool wasJoined = joinLine;
				if (joinLine == true)
				{
					joinLine = false;
					_g3115._g3167(ref line);
					line = _g3115._g3158(line, "\t", GeneratedCodeConstants._g3205, true, true);
					// When the held text ends in '.' or '(', the two pieces are glued without a
					// space: "x = a." and "b" give "x = a.b".
					if (_g3115._g3144(currentLine, currentLine.Length - 1, '.', true) || _g3115._g3144(currentLine, currentLine.Length - 1, '(', true))
					{
						line = currentLine.TrimEnd() + line.Trim();
					}
					else if (_g3115._g3143(line, 0, '.', true) && !_g3115._g3144(currentLine, currentLine.Length - 1, ',', true) && !_g3115._g3144(currentLine, currentLine.Length - 1, '{', true))
					{
						string lastWord = CodeWords._g2084(currentLine.TrimEnd(), -1);
						if (lastWord.Length > 0 && _g2099._g2117(lastWord))
						{
							line = currentLine + line.Trim();
						}
						else
						{
							line = currentLine.TrimEnd() + line.Trim();
						}
					}
					else
					{
						// Otherwise the trimmed piece is appended to the held text unchanged. Text
						// held at the explicit continuation step keeps the space that stood before
						// the underscore, and text held at the implicit continuation step gets one
						// added.
						line = currentLine + line.Trim();
					}
				}
	
				if (!wasJoined && line.Length > 0)
				{
					// In comment lines only the leading tabs are replaced, so tabs inside the
					// comment text are kept; code lines have every tab replaced.
					if (_g3115._g3143(line, 0, CommentMarkers._g300, true, true))
					{
						if (_g825._g835(line, "\t") > -1)
						{
							int numSpaces = line.Length - line.TrimStart().Length;
							line = line.Substring(0, numSpaces).Replace("\t", GeneratedCodeConstants._g3205) + line.Substring(numSpaces);
						}
					}
					else
					{
						line = _g3115._g3158(line, "\t", GeneratedCodeConstants._g3205, true, true);
					}
				}
	
				if (!wasJoined && _g3115._g3143(line, 0, CommentMarkers._g300, true, true))
				{
					// Three apostrophes (but not four) mark a documentation comment, which gets
					// its own conversion. Other comments are processed, dropped if nothing is
					// left, counted and given the _g301 marker.
					if (_g825._g830(line.TrimStart(), "'''") && !_g825._g830(line.TrimStart(), "''''"))
					{
						ConvertDocumentationComment(ref line);
					}
					else
					{
						Copyright_LorriVik_g2681.Copyright_LorriVik_g3106(ref line);
						if (line.Trim().Length == 0)
						{
							continue;
						}
	
						commentCount++;
						line = _g3115._g3158(line, CommentMarkers._g300, CommentMarkers.Copyright_LorriVik_g301, false, true);
					}
	
					AppendLine(result, line, temp);
					continue;
				}
	
				if (!wasJoined && IsRemComment(line))
				{
					// The "Rem" word itself is replaced by the comment marker, and the line is
					// counted as a comment.
					int remIndex = _g3115.Copyright_LorriVik_g3166(line, "rem", 0, false);
					if (remIndex > -1)
					{
						line = _g825._g827(line, remIndex, "Rem".Length, CommentMarkers.Copyright_LorriVik_g301);
						commentCount++;
						AppendLine(result, line, temp);
						continue;
					}
				}
	
				if (!wasJoined)
				{
					_g3115._g3167(ref line);
				}
	
				if (line.Length > 0)
				{
					// Each of the two _g2378 handlers may consume the line and later entries. When
					// either reports handled, nothing more is written for this entry here.
					_g2378._g2380(line, lines, index, out bool handled);
					if (handled)
					{
						continue;
					}
	
					_g2378.Copyright_LorriVik_g2381(line, lines, index, out handled);
					if (handled)
					{
						continue;
					}
	
					// For lines with an interpolated string, the trailing-comment split is
					// deferred until ConvertToStringFormat has rewritten the string, so quotes and
					// braces inside holes are not misread.
					bool hasStringInterpolation = _g3115._g3164(line, "$\"", 0, true) > -1;
					if (!hasStringInterpolation)
					{
						CommentMarkers._g308(ref line, out temp);
					}
	
					// May append later entries to this line, marking them "ignore", until the open
					// string literal closes.
					JoinMultilineStringLiterals(ref line, lines, index, out bool stringConverted, out bool missingStringLiteralClose);
					if (missingStringLiteralClose)
					{
						ConversionNotesManager._g2198(_g394.StringLiteralCloseNotFound);
						// The literal never closed. All tags are stripped, line joins become CRLF
						// again, and the whole joined text is written out as a comment with a
						// note.
						line = line.Replace(MultilineOpenTag, "").Replace(MultilineCloseTag, "").Replace(MultilineSlashRSlashN, "").Replace(MultilineDoubleQuote, "").Replace(MultilineLineJoin, "\r\n");
						line = CommentMarkers.Copyright_LorriVik_g301 + line;
						AppendLine(result, line, temp);
						continue;
					}
	
					if (hasStringInterpolation)
					{
						InterpolatedStrings.ConvertToStringFormat(ref line, lines, index);
						CommentMarkers._g308(ref line, out temp);
					}
				}
	
				bool isXmlLiteral = false;
				// A trailing underscore is handled here. A line that is only "_" becomes empty,
				// and " _" starts a join unless the next entry is a comment; in that case the
				// underscore is just dropped, since a comment cannot continue the line.
				if (line.Length > 0 && _g3115._g3144(line, (line.Length - 1), '_', true))
				{
					if (line.Trim() == "_")
					{
						line = "";
					}
					else if (_g825._g833(line.TrimEnd(), " _"))
					{
						if (index + 1 < lines.Count && (_g3115._g3143(lines[index + 1], 0, CommentMarkers._g300, true, true) || IsRemComment(lines[index + 1])))
						{
							line = line.TrimEnd(' ', '_');
						}
						else
						{
							joinLine = true;
							// For "x = a + _", TrimEnd(' ') changes nothing, and TrimEnd('_')
							// leaves "x = a + " with the space that stood before the underscore.
							currentLine = line.TrimEnd(' ').TrimEnd('_');
							continue;
						}
					}
				}
				else if (!_g3115._g3143(line, 0, '<', true))
				{
					// A '<' after the first character may open a CDATA section or an XML literal.
					int index2 = _g3115._g3164(line, '<', 0);
					if (index2 > 0)
					{
						if (_g3115._g3143(line, index2, "<![CDATA[", true, true))
						{
							// ltbIndex points at the last '[' of "<![CDATA[". For "x =
							// <![CDATA[abc]]>", index2 is 4, ltbIndex is 12, "]]>" is found at 16,
							// the content is "abc", and characters 4 to 18 are replaced.
							int ltbIndex = index2 + "<![CDATA[".Length - 1;
							int endRange = _g825._g835(line, "]]>", ltbIndex);
							if (endRange > -1)
							{
								int endIndex = endRange + 2;
								string content = "\"" + line.Substring(ltbIndex + 1, endRange - ltbIndex - 1) + "\"";
								line = _g825._g827(line, index2, endIndex - index2 + 1, "new System.Xml.XmlDocument().CreateCDataSection(" + content + ")");
							}
							else
							{
								// The CDATA section runs past this line. Later entries are added
								// to a verbatim string until "]]>" appears, and each entry read is
								// marked "ignore".
								string content = "@\"" + line.Substring(ltbIndex + 1);
								for (int i = index + 1; i < lines.Count; i++)
								{
									string nextLine = lines[i].TrimEnd();
									endRange = _g825._g835(nextLine, "]]>", 0);
									if (endRange > -1)
									{
										int endIndex = endRange + 2;
										content += "\r\n" + nextLine.Substring(0, endRange) + "\"";
										string str;
										XmlLiteralConverter.StoreVerbatim(content, out str);
										line = line.Substring(0, index2) + "new System.Xml.XmlDocument().CreateCDataSection(" + str + ")";
										// Any text after "]]>" on the closing entry is kept after
										// the new call.
										if (endIndex < nextLine.Length - 1)
										{
											line += nextLine.Substring(endIndex + 1);
										}
										lines[i] = "ignore";
										break;
									}
									else
									{
										content += "\r\n" + nextLine;
										lines[i] = "ignore";
									}
								}
							}
						}
						else
						{
							// leftSide is the character that _g3115 reports before the '<'. An XML
							// literal is assumed after '=', after select or return, or as an
							// argument after '(' or ','; the argument case needs round brackets
							// around the '<' and none of the declaration words checked here on the
							// line.
							char leftSide = _g3115._g3182(line, index2 - 1);
							bool squareOpen = BracketMatching._g334(line, index2, _g313.Round);
							bool parameterCheck = leftSide != '=' && squareOpen && (leftSide == '(' || leftSide == ',') && _g3115.Copyright_LorriVik_g3166(line, "function", 0, false) == -1 && _g3115.Copyright_LorriVik_g3166(line, "sub", 0, false) == -1 && _g3115.Copyright_LorriVik_g3166(line, "property", 0, false) == -1 && _g3115.Copyright_LorriVik_g3166(line, "operator", 0, false) == -1 && _g3115.Copyright_LorriVik_g3166(line, "delegate", 0, false) == -1 && _g3115.Copyright_LorriVik_g3166(line, "event", 0, false) == -1;
							if (leftSide == '=' || parameterCheck || _g3115._g3144(line, index2 - 1, "select", true, false) || _g3115._g3144(line, index2 - 1, "return", true, false))
							{
								XmlLiteralState state = XmlLiteralState.NoState;
								bool hasEndForRoot = false;
								int commentIndex = 0;
								bool isEmbedded = false;
								string rootElementName = "";
								// Marks the line so that SplitSingleLineIf and the colon split
								// skip it later.
								isXmlLiteral = true;
	
								// Protects ':' and '-' while joining. The finally block restores
								// them even when the scan throws.
								EscapeXmlLiteralCharacters(ref line);
								try
								{
									// Starts at the current entry and, once past it, appends each
									// later entry and marks it "ignore" until the root element is
									// found to be closed.
									for (int i = index; i < lines.Count; i++)
									{
										if (i > index)
										{
											// An explicit underscore continuation on the
											// accumulated text is removed before the next entry is
											// appended.
											bool escapedLineEnd2 = _g3115._g3144(line, (line.Length - 1), '_', true);
											if (escapedLineEnd2)
											{
												line = line.TrimEnd('_', ' ');
											}
	
											bool addedSpace = false;
											// A space separates appended text that does not start
											// with a new tag. Before a tag, a space is added only
											// when the text was an explicit continuation or
											// ContinuesOnNextLine says it continues.
											if (!_g3115._g3143(lines[i], 0, '<', true))
											{
												line += " ";
												addedSpace = true;
											}
	
											bool outerLiteralOpenOrContinues = false;
											bool outerLiteralClosed = false;
											bool charRemoval;
											if (escapedLineEnd2)
											{
												charRemoval = false;
											}
											else
											{
												if (_g825._g832(line, '>'))
												{
													charRemoval = false;
												}
												else
												{
													charRemoval = ContinuesOnNextLine(line, lines, i, ref outerLiteralOpenOrContinues, ref outerLiteralClosed);
												}
											}
	
											if ((!addedSpace && (escapedLineEnd2 || charRemoval)))
											{
												line += " ";
											}
	
											line += lines[i].Trim();
											EscapeXmlLiteralCharacters(ref line);
											lines[i] = "ignore";
										}
	
										// index2 is searched again from commentIndex once a
										// declaration or comment has ended (commentIndex > 0), or
										// when it is -1.
										if (commentIndex < line.Length)
										{
											if (index2 == -1 || commentIndex > 0)
											{
												index2 = _g3115._g3164(line, '<', commentIndex);
											}
										}
	
										// The character after '<' decides the phase: '?' is a
										// declaration, "!--" a comment, anything else the root. A
										// '<' at the very end leaves the phase at NoState.
										if (state == XmlLiteralState.NoState)
										{
											if ((index2 < line.Length - 1))
											{
												if (line[index2 + 1] == '?')
												{
													state = XmlLiteralState.VersionState;
												}
												else if (_g825._g830(line.Substring(index2 + 1).TrimStart(), "!--"))
												{
													state = XmlLiteralState.CommentState;
												}
												else
												{
													state = XmlLiteralState.HierarchyState;
												}
											}
											else
											{
												state = XmlLiteralState.NoState;
											}
	
											if (state == XmlLiteralState.HierarchyState)
											{
												// When the text after the '<' begins with "<%=" or
												// "<%:", the root is an embedded expression.
												if (_g825._g830(line.Substring(index2 + 1).TrimStart(), "<%=") || _g825._g830(line.Substring(index2 + 1).TrimStart(), "<%:"))
												{
													isEmbedded = true;
												}
												else
												{
													// Otherwise the root element name is read after the
													// '<'. A "/>" right after the name means the root
													// closes itself.
													rootElementName = CodeWords._g2087(line, index2 + 1);
	
													int rootElementEnd = _g825._g835(line, rootElementName, index2 + 1) + rootElementName.Length;
													if (_g825._g830(line.Substring(rootElementEnd), "/>"))
													{
														hasEndForRoot = true;
													}
												}
											}
										}
	
										if (state == XmlLiteralState.VersionState || state == XmlLiteralState.CommentState)
										{
											string endDeclaration;
											if (state == XmlLiteralState.VersionState)
											{
												endDeclaration = "?>";
											}
											else
											{
												endDeclaration = "-->";
											}
	
											// Finds the end marker of the declaration or comment.
											// commentIndex moves there so the next '<' is searched
											// after it.
											int versionEndIndex = _g3115._g3164(line, endDeclaration, index2, true);
											if (versionEndIndex > -1)
											{
												commentIndex = versionEndIndex;
	
												state = XmlLiteralState.NoState;
												if (versionEndIndex + endDeclaration.Length < line.Length)
												{
													// The next character (per _g3180) decides: another
													// '<' moves index2 on to the next element, while
													// other text means the literal has ended.
													if (_g3115._g3180(line, versionEndIndex + endDeclaration.Length) == '<')
													{
														index2 = _g3115._g3164(line, '<', versionEndIndex);
													}
													else
													{
														hasEndForRoot = true;
													}
												}
												else
												{
													// If the marker ends the text, the entry from
													// OperandScanner._g2539 after i decides: one that
													// does not start with '<', or no entry at all, ends
													// the literal.
													int nextElement = OperandScanner._g2539(lines, i + 1);
													if (nextElement > -1)
													{
														if (!_g3115._g3143(lines[nextElement], 0, '<', true))
														{
															hasEndForRoot = true;
														}
													}
													else
													{
														hasEndForRoot = true;
													}
												}
											}
										}
	
										if (state == XmlLiteralState.HierarchyState)
										{
											if (isEmbedded)
											{
												// An embedded-expression root ends once the text
												// ends with "/>" and the next entry found does not
												// start with '<', or no entry is found.
												if (_g825._g833(line, "/>"))
												{
													int nextElement = OperandScanner._g2539(lines, i + 1);
													if (nextElement > -1)
													{
														if (!_g3115._g3143(lines[nextElement], 0, '<', true))
														{
															hasEndForRoot = true;
														}
													}
													else
													{
														hasEndForRoot = true;
													}
												}
											}
											else
											{
												// Counts closing tags and opening tags of the root
												// name. Openings preceded by '.' are axis-property
												// uses, not elements, so they are subtracted.
												int endRootCount = _g3115._g3177(line, "</" + rootElementName + ">");
												int startRootCount_Embedded = 0;
												if (endRootCount > 0)
												{
													startRootCount_Embedded = _g3115._g3177(line, ("<" + rootElementName + ">"));
													startRootCount_Embedded -= _g3115._g3177(line, ("." + "<" + rootElementName + ">"));
												}
	
												int startRootCount = _g3115._g3177(line, "<" + rootElementName + " ");
												startRootCount -= _g3115._g3177(line, "." + "<" + rootElementName + " ");
	
												int versionEndIndex = _g3115._g3164(line, "/>", index2 + 1, true);
	
												// One attributed opening, no closing tag, and a "/>"
												// whose matching '<' is index2 means the root is a
												// self-closing element with attributes.
												if (startRootCount == 1 && endRootCount == 0 && versionEndIndex > -1 && index2 == BracketMatching._g328(line, versionEndIndex + 1))
												{
													// The root element is a single self-closing element.
													hasEndForRoot = true;
												}
												else if (startRootCount == 1 && endRootCount == 1 && startRootCount_Embedded == 0)
												{
													hasEndForRoot = true;
												}
												else if (endRootCount > 0 && ((startRootCount_Embedded + startRootCount) == endRootCount))
												{
													// The root is also closed when the closing count
													// equals all openings. For "<a><a></a></a>", the
													// counts are two closings against two plain
													// openings.
													hasEndForRoot = true;
												}
											}
										}
	
										if (hasEndForRoot)
										{
											break;
										}
									}
								}
								finally
								{
									RestoreXmlLiteralCharacters(ref line);
								}
							}
						}
					}
				}
	
				// Trim() keeps '\0' because it is not whitespace, so a line of NUL characters
				// needs the second test. Both kinds of line count as skipped.
				if (!wasJoined)
				{
					if (line.Trim().Length == 0)
					{
						skipCount++;
						AppendLine(result, line, temp);
						continue;
					}
					else if (line.Trim().Trim('\0').Length == 0) // if the line contains only null characters, clear it.
					{
						line = "";
						skipCount++;
						AppendLine(result, line, temp);
						continue;
					}
				}
	
				// Axis properties are converted before XML literals; a line starting with '<' is
				// not sent to XmlLiteralConverter.
				ConvertXmlAxisProperties(ref line);
				if (!_g3115._g3143(line, 0, '<', true))
				{
					XmlLiteralConverter.ConvertXmlLiterals(ref line, false);
				}
	
				// Implicit continuation. The line is held with a trailing space, and the join code
				// above adds the next entry to it.
				if (ContinuesOnNextLine(line, lines, index, ref isQueryContinuation, ref isAttributeContinuation))
				{
					joinLine = true;
					currentLine = line + " ";
					continue;
				}
	
				CurrentLine._g84 = line;
				// Post-processing by the _g2681 helper can empty the line. An emptied line is
				// dropped without being counted as blank or comment.
				Copyright_LorriVik_g2681.Copyright_LorriVik_g3106(ref line);
	
				if (line.Trim().Length == 0)
				{
					continue;
				}
	
				FixKeywordCasing(ref line);
				GeneratedCodeConstants._g3220(ref line);
	
				// At module level, OperandScanner._g2565 may take the line. When it returns true
				// the rewrite chain is skipped, but the line is still written at the end of the
				// iteration.
				if (isModuleLevel == false || OperandScanner._g2565(ref line) == false)
				{
					line = _g3115._g3160(line, "Assembly :", "Assembly:", false, false);
					if (line.IndexOf('=') > -1)
					{
						if (_g825._g835(line, "True") > -1)
						{
							// These steps run in order. "a =True" becomes "a  = True" at the first
							// step and "a = True" at the third. "x:=True" becomes "x: = True" at
							// the first step and is turned back to ":=True" at the second, which
							// keeps named arguments intact.
							line = _g3115._g3158(line, "=True", " = True", true, true);
							line = _g3115._g3158(line, ": = True", ":=True", true, true);
							line = _g3115._g3158(line, "  = True", " = True", true, true);
							line = _g3115._g3158(line, " =True", " = True", true, true);
						}
						if (_g825._g835(line, "False") > -1)
						{
							line = _g3115._g3158(line, "=False", " = False", true, true);
							line = _g3115._g3158(line, ": = False", ":=False", true, true);
							line = _g3115._g3158(line, "  = False", " = False", true, true);
							line = _g3115._g3158(line, " =False", " = False", true, true);
						}
						if (_g825._g835(line, "Nothing") > -1)
						{
							line = _g3115._g3158(line, "=Nothing", " = Nothing", true, true);
							line = _g3115._g3158(line, ": = Nothing", ":=Nothing", true, true);
							line = _g3115._g3158(line, "  = Nothing", " = Nothing", true, true);
							line = _g3115._g3158(line, " =Nothing", " = Nothing", true, true);
						}
						// The same spacing is applied to comparisons of Count or Length with zero.
						if (line.IndexOf('0') > -1)
						{
							if (_g825.Copyright_LorriVik_g836(line, "Count") > -1)
							{
								line = _g3115._g3158(line, "Count=0", "Count = 0", true, false);
								line = _g3115._g3158(line, "Count =0", "Count = 0", true, false);
								line = _g3115._g3158(line, "Count= 0", "Count = 0", true, false);
							}
							if (_g825.Copyright_LorriVik_g836(line, "Length") > -1)
							{
								line = _g3115._g3158(line, "Length=0", "Length = 0", true, false);
								line = _g3115._g3158(line, "Length =0", "Length = 0", true, false);
								line = _g3115._g3158(line, "Length= 0", "Length = 0", true, false);
							}
						}
					}
	
					// Spacing rules for "<>" and ">" comparisons with True, False, Nothing and
					// zero counts.
					if (line.IndexOf('>') > -1)
					{
						if (_g825._g835(line, "True") > -1)
						{
							line = _g3115._g3158(line, "<>True", " <> True", true, true);
							line = _g3115._g3158(line, "  <> True", " <> True", true, true);
							line = _g3115._g3158(line, " <>True", " <> True", true, true);
						}
						if (_g825._g835(line, "False") > -1)
						{
							line = _g3115._g3158(line, "<>False", " <> False", true, true);
							line = _g3115._g3158(line, "  <> False", " <> False", true, true);
							line = _g3115._g3158(line, " <>False", " <> False", true, true);
						}
						if (_g825._g835(line, "Nothing") > -1)
						{
							line = _g3115._g3158(line, "<>Nothing", " <> Nothing", true, true);
							line = _g3115._g3158(line, "  <> Nothing", " <> Nothing", true, true);
							line = _g3115._g3158(line, " <>Nothing", " <> Nothing", true, true);
						}
						if (line.IndexOf('0') > -1)
						{
							if (_g825.Copyright_LorriVik_g836(line, "Count") > -1)
							{
								line = _g3115._g3158(line, "Count<>0", "Count <> 0", true, false);
								line = _g3115._g3158(line, "Count <>0", "Count <> 0", true, false);
								line = _g3115._g3158(line, "Count<> 0", "Count <> 0", true, false);
								line = _g3115._g3158(line, "Count>0", "Count > 0", true, false);
								line = _g3115._g3158(line, "Count >0", "Count > 0", true, false);
								line = _g3115._g3158(line, "Count> 0", "Count > 0", true, false);
							}
							if (_g825.Copyright_LorriVik_g836(line, "Length") > -1)
							{
								line = _g3115._g3158(line, "Length<>0", "Length <> 0", true, false);
								line = _g3115._g3158(line, "Length <>0", "Length <> 0", true, false);
								line = _g3115._g3158(line, "Length<> 0", "Length <> 0", true, false);
								line = _g3115._g3158(line, "Length>0", "Length > 0", true, false);
								line = _g3115._g3158(line, "Length >0", "Length > 0", true, false);
								line = _g3115._g3158(line, "Length> 0", "Length > 0", true, false);
							}
						}
					}
	
					OperandScanner._g2529(ref line);
	
					OperandScanner._g2510(ref line);
	
					// The _g3249 word is dropped when it stands directly next to one of the listed
					// _g3229 words, in either order; "<g3249> <g3328>" and "<g3328> <g3249>" both
					// become "<g3328>".
					if (_g825._g835(line, _g3229._g3249) > -1)
					{
						line = _g3115._g3160(line, _g3229._g3328 + " " + _g3229._g3249, _g3229._g3328, false, true);
						line = _g3115._g3160(line, _g3229._g3249 + " " + _g3229._g3328, _g3229._g3328, false, true);
						line = _g3115._g3160(line, _g3229._g3329 + " " + _g3229._g3249, _g3229._g3329, false, true);
						line = _g3115._g3160(line, _g3229._g3249 + " " + _g3229._g3329, _g3229._g3329, false, true);
						line = _g3115._g3160(line, _g3229._g3292 + " " + _g3229._g3249, _g3229._g3292, false, true);
						line = _g3115._g3160(line, _g3229._g3249 + " " + _g3229._g3292, _g3229._g3292, false, true);
						line = _g3115._g3160(line, _g3229._g154 + " " + _g3229._g3249, _g3229._g154, false, true);
						line = _g3115._g3160(line, _g3229._g3249 + " " + _g3229._g154, _g3229._g154, false, true);
						line = _g3115._g3160(line, _g3229._g3339 + " " + _g3229._g3249, _g3229._g3339, false, true);
						line = _g3115._g3160(line, _g3229._g3249 + " " + _g3229._g3339, _g3229._g3339, false, true);
						line = _g3115._g3160(line, _g3229._g3352 + " " + _g3229._g3249, _g3229._g3352, false, true);
						line = _g3115._g3160(line, _g3229._g3249 + " " + _g3229._g3352, _g3229._g3352, false, true);
						line = _g3115._g3160(line, _g3229.Copyright_LorriVik_g3331 + " " + _g3229._g3249, _g3229.Copyright_LorriVik_g3331, false, true);
						line = _g3115._g3160(line, _g3229._g3249 + " " + _g3229.Copyright_LorriVik_g3331, _g3229.Copyright_LorriVik_g3331, false, true);
						line = _g3115._g3160(line, _g3229._g3338 + " " + _g3229._g3249, _g3229._g3338, false, true);
						line = _g3115._g3160(line, _g3229._g3249 + " " + _g3229._g3338, _g3229._g3338, false, true);
					}
	
					if (!getAttribute && _g3569._g3593(line))
					{
						// The text before the _g3229 g3276 word must be empty or one of the listed
						// modifiers or modifier pairs for the attribute region to begin.
						int declarationIndex = _g3115.Copyright_LorriVik_g3166(line, _g3229.Copyright_LorriVik_g3276, 0, true);
						string prefix = line.Substring(0, declarationIndex).Trim();
						if (prefix.Length == 0 || prefix == _g3229._g3329 || prefix == _g3229._g3328 || prefix == _g3229._g3292 || prefix == _g3229._g154 || prefix == _g3229._g3328 + " " + _g3229._g154 || prefix == _g3229._g154 + " " + _g3229._g3292)
						{
							getAttribute = true;
						}
					}
					else if (getAttribute && line.Trim() == _g3229.Copyright_LorriVik_g3256)
					{
						// A line equal to the _g3229 g3256 word ends the region.
						getAttribute = false;
					}
	
					if (line.IndexOf('(') > -1)
					{
						line = _g3115._g3158(line, "( Of", "(Of", true, true);
					}
	
					if (_g3115._g3143(line, 0, '#', true))
					{
						VBConversion_ControlStructures.Replace_Compiler_Constants(ref line);
						if (line.Length == 0)
						{
							continue;
						}
						else if (_g3115._g3143(line, 0, CommentMarkers.Copyright_LorriVik_g301, true, true) || _g3115._g3143(line, 0, "#pragma warning", true, true) || _g3115._g3143(line, 0, "#pragma warning", true, true) || _g3115._g3143(line, 0, "#region", true, true) || _g3115._g3143(line, 0, "#endregion", true, true))
						{
							AppendLine(result, line, temp);
							continue;
						}
					}
	
					if (!isXmlLiteral)
					{
						// May shorten the line and insert the split-off parts after it through
						// linesAdded.
						SplitSingleLineIf(ref line, ref linesAdded, lines);
					}
	
					// Only the first colon counts. It must be past position 0, outside angle
					// brackets, and not on an XML literal line.
					int colonIndex = _g3115._g3164(line, ':', 0);
					if ((colonIndex > 0) && !isXmlLiteral && (!BracketMatching._g334(line, colonIndex, _g313.Angle)))
					{
						// A trailing colon is removed unless the text before it passes
						// CodeWords._g2082 and is no keyword per _g2117, or passes the g2256
						// check.
						if (colonIndex == line.Length - 1)
						{
							string lhs = line.Substring(0, colonIndex).Trim();
							if ((!CodeWords._g2082(lhs) || _g2099._g2117(lhs)) && !Copyright_LorriVik_g2251.Copyright_LorriVik_g2256(lhs))
							{
								line = line.TrimEnd(':').TrimEnd();
							}
						}
						else if (_g3115._g3164(line, "Assembly:", 0, false) == -1 && _g3115._g3180(line, colonIndex + 1) != '=' && !_g3569._g3618(line, colonIndex))
						{
							// A colon inside the line separates statements; the text after it
							// becomes a new entry with the same prefix.
							bool noSplit = false;
							string rhs = line.Substring(colonIndex + 1).Trim();
							string lhs = line.Substring(0, colonIndex).TrimEnd();
	
							// For a line starting with the g3249 word and no '=' before the colon,
							// a right side that begins with the declared name followed by '='
							// merges into the declaration: the repeated name and the colon are
							// removed, leaving one statement.
							if (_g3115._g3143(line, 0, _g3229._g3249, true, true) && lhs.IndexOf('=') == -1)
							{
								int propertyIndex = _g3115.Copyright_LorriVik_g3166(line, _g3229._g3249, 0, true);
								string nameExpr = CodeWords.Copyright_LorriVik_g2086(line, propertyIndex + _g3229._g3249.Length);
								if (_g825._g830(_g825.Copyright_LorriVik_g826(rhs), nameExpr + "="))
								{
									int nameExprIndex = _g825._g835(line, nameExpr, colonIndex);
									line = line.Remove(nameExprIndex, nameExpr.Length);
									line = line.Remove(colonIndex, 1);
									_g3115._g3167(ref line);
									// The colon is searched again after the merge; a colon that is
									// left, and passes the same tests, splits the line.
									colonIndex = _g3115._g3164(line, ':', 0);
									if (colonIndex > -1 && _g3115._g3180(line, colonIndex + 1) != '=' && !_g3569._g3618(line, colonIndex))
									{
										rhs = line.Substring(colonIndex + 1).Trim();
									}
									else
									{
										noSplit = true;
									}
								}
							}
	
							if (!noSplit)
							{
								// The colon stays on the first part when the left side passes the
								// identifier checks and is no keyword; otherwise it is removed
								// with its trailing spaces.
								if ((CodeWords._g2082(lhs.Trim()) || Copyright_LorriVik_g2251.Copyright_LorriVik_g2256(lhs.Trim())) && !_g2099._g2117(lhs.Trim()))
								{
									line = line.Substring(0, colonIndex + 1);
								}
								else
								{
									line = line.Substring(0, colonIndex).TrimEnd(' ');
								}
	
								string nextLine = _g3115.Copyright_LorriVik_g3136(line) + rhs;
	
								// When the split-off part is only the _g3229 g3261 word, one
								// indent unit is taken off its start.
								if (rhs == _g3229.Copyright_LorriVik_g3261 && _g825._g830(nextLine, GeneratedCodeConstants._g3205))
								{
									nextLine = nextLine.Substring(GeneratedCodeConstants._g3205.Length);
								}
	
								linesAdded++;
								lines.Insert(linesAdded, nextLine);
							}
						}
					}
	
					// Modifiers are moved before keyword escaping, so EscapeKeywords sees the
					// final word order.
					ReorderModifiers(ref line);
					EscapeKeywords(ref line);
	
					if (line.IndexOf('&') > -1)
					{
						// Do Hex conversion first to prevent the 'I' for Int32 ('%') being inserted in hex conversions of the form &H###I.
						if (_g825.Copyright_LorriVik_g836(line, "&H") > -1)
						{
							// Hex literals become 0x form. A following 'I' or 'S' suffix, found at
							// hexIndex plus the length _g2313 returns for the literal, is then
							// removed.
							line = _g3115._g3159(line, "&H", "0x", true, false);
	
							int hexIndex = -1;
							while ((hexIndex = _g3115._g3165(line, "0x", hexIndex + 1, true)) > -1)
							{
								if (App.Copyright_LorriVik_g46)
								{
									return "";
								}
	
								int hexEndIndex = Copyright_LorriVik_g2251._g2313(line.Substring(hexIndex));
								if (line.Length > hexIndex + hexEndIndex)
								{
									int charIndex = hexIndex + hexEndIndex;
									string value = line[charIndex].ToString().ToUpper();
									if (value == "I" || value == "S")
									{
										line = line.Remove(charIndex, 1);
									}
								}
							}
						}
	
						if (_g825.Copyright_LorriVik_g836(line, "&B") > -1)
						{
							// Only "&B0" and "&B1" are rewritten, so text after "&B" that is not a
							// binary digit is left alone.
							line = _g3115._g3159(line, "&B0", "0b0", true, false);
							line = _g3115._g3159(line, "&B1", "0b1", true, false);
						}
	
						int andIndex = -1;
						// Scans every '&'; the inserted space shifts the text right, and andIndex
						// + 1 then holds the space, so the same '&' is never handled twice.
						while ((andIndex = _g3115._g3164(line, '&', andIndex + 1)) > -1)
						{
							if (App.Copyright_LorriVik_g46)
							{
								return "";
							}
	
							if (andIndex < line.Length - 1)
							{
								if (CodeWords._g2078(line[andIndex + 1]) || char.IsDigit(line[andIndex + 1]))
								{
									if (line[andIndex + 1] != 'O' && line[andIndex + 1] != 'o') // octal &O is not converted.
									{
										line = line.Insert(andIndex + 1, " "); // if missing add a space after the string concat operator when followed by a word or number
									}
								}
							}
						}
					}
	
					if (line.IndexOf('.') > -1)
					{
						if (_g825.Copyright_LorriVik_g836(line, "Global") > -1)
						{
							// "Namespace Global." is hidden as a temporary form so it is not
							// rewritten, and is restored at the last step. Other "Global."
							// qualifiers get a placeholder prefix, which is then removed again
							// before System and Microsoft.
							line = _g3115._g3160(line, "Global .", "Global.", true, false);
							line = _g3115._g3160(line, "Namespace Global.", "Namespace xGlobal.", false, false);
							line = _g3115._g3160(line, "Global.", "DorbevoGlobalScope.", true, true);
							line = _g3115._g3160(line, "DorbevoGlobalScope.System", "System", true, true);
							line = _g3115._g3160(line, "DorbevoGlobalScope.Microsoft", "Microsoft", true, true);
							line = _g3115._g3160(line, "Namespace xGlobal.", "Namespace Global.", false, false);
						}
					}
	
					ConvertDateLiteralsAndTypeCharacters(ref line);
					Copyright_LorriVik_g2251._g2304(ref line);
					if (line.IndexOf('^') > -1)
					{
						// Operator overload declarations of '^' get a note instead of conversion.
						bool isOperatorOverload = _g3115._g3164(line, "Operator ^", 0, true) > -1 || _g3115._g3164(line, "Operator^", 0, true) > -1;
						if (!isOperatorOverload)
						{
							// "x ^= 2" becomes "x = x ^ 2", which ConvertExponentiation then turns
							// into a Pow call.
							int index2 = _g3115._g3164(line, "^=", 0, true);
							if (index2 > -1)
							{
								string optr = OperandScanner._g2549(line, index2, _g2488.None).Trim();
								line = _g825._g827(line, index2, "^=".Length, " = " + optr + " ^ ");
								_g3115._g3167(ref line);
							}
	
							ConvertExponentiation(ref line);
						}
	
						if (isOperatorOverload)
						{
							ConversionNotesManager._g2198(_g394.NoEquivalentToOverloadingExponentiationOperator);
						}
					}
	
					if (getAttribute)
					{
						// Inside the attribute region only casts are converted, and keywords are
						// replaced only on lines that start with '<'.
						ConvertDirectCastToConversionFunctions(ref line);
	
						if (_g3115._g3143(line, 0, '<', true))
						{
							ReplaceKeywords(ref line);
						}
					}
					else
					{
						// Conversions of True to signed types give -1, and conversions to unsigned
						// types give the type's MaxValue. Conversions of False give 0.
						if (line.IndexOf('(') > -1 && _g825._g835(line, "True") > -1)
						{
							line = _g3115._g3160(line, "CShort(True)", "-1", true, true);
							line = _g3115._g3160(line, "CInt(True)", "-1", true, true);
							line = _g3115._g3160(line, "CLng(True)", "-1", true, true);
							line = _g3115._g3160(line, "CSByte(True)", "-1", true, true);
							line = _g3115._g3160(line, "CDec(True)", "-1", true, true);
							line = _g3115._g3160(line, "CDbl(True)", "-1", true, true);
							line = _g3115._g3160(line, "CSng(True)", "-1", true, true);
							line = _g3115._g3160(line, "CUShort(True)", "UShort.MaxValue", true, true);
							line = _g3115._g3160(line, "CUInt(True)", "UInteger.MaxValue", true, true);
							line = _g3115._g3160(line, "CULng(True)", "ULong.MaxValue", true, true);
							line = _g3115._g3160(line, "CByte(True)", "Byte.MaxValue", true, true);
						}
	
						if (line.IndexOf('(') > -1 && _g825._g835(line, "False") > -1)
						{
							line = _g3115._g3160(line, "CShort(False)", "0", true, true);
							line = _g3115._g3160(line, "CUShort(False)", "0", true, true);
							line = _g3115._g3160(line, "CInt(False)", "0", true, true);
							line = _g3115._g3160(line, "CUInt(False)", "0", true, true);
							line = _g3115._g3160(line, "CLng(False)", "0", true, true);
							line = _g3115._g3160(line, "CULng(False)", "0", true, true);
							line = _g3115._g3160(line, "CSByte(False)", "0", true, true);
							line = _g3115._g3160(line, "CByte(False)", "0", true, true);
							line = _g3115._g3160(line, "CDec(False)", "0", true, true);
							line = _g3115._g3160(line, "CDbl(False)", "0", true, true);
							line = _g3115._g3160(line, "CSng(False)", "0", true, true);
						}
	
						if (_g825._g835(line, _g3229._g3245) > -1)
						{
							// Replace a cast of True or False to a numeric type with the resulting value.
							int index2 = -1;
							// The search restarts one past the last match, so a replaced call is
							// not found again.
							while ((index2 = _g3115.Copyright_LorriVik_g3166(line, _g3229._g3245 + "(", index2 + 1, true)) > -1)
							{
								int leftParenPos = line.IndexOf('(', index2);
								int rightParenPos = BracketMatching._g323(line, leftParenPos);
								if (rightParenPos > -1)
								{
									// Only calls with exactly two arguments are considered; the
									// second argument names the target type.
									string[] parametersText = _g3115.Copyright_LorriVik_g3161(BracketMatching.Copyright_LorriVik_g321(line, leftParenPos, rightParenPos), ',', false);
									if (parametersText.Length == 2)
									{
										string firstParam = parametersText[0].Trim();
										string secondParam = parametersText[1].Trim();
	
										if (string.Equals(firstParam, "True", StringComparison.OrdinalIgnoreCase))
										{
											_g352 type = _g2770._g2833(secondParam);
											if (_g2770._g2829(type))
											{
												line = _g825._g827(line, index2, 1 + rightParenPos - index2, secondParam + ".MaxValue");
											}
											else if (_g2770._g2824(type))
											{
												line = _g825._g827(line, index2, 1 + rightParenPos - index2, "-1");
											}
										}
										else if (string.Equals(firstParam, "False", StringComparison.OrdinalIgnoreCase) && _g2770._g2824(secondParam))
										{
											// False cast to a type accepted by _g2770._g2824
											// becomes "0".
											line = _g825._g827(line, index2, 1 + rightParenPos - index2, "0");
										}
									}
								}
							}
						}
	
						// Only raises a note; the line is still converted.
						if (IsVb6Code(line))
						{
							ConversionNotesManager._g2198(_g394.AppConvertsFromVBDotNetNotVB6);
						}
	
						ConvertModOperator(ref line);
	
						if (line.IndexOf('(') > -1)
						{
							// In Font constructor calls, '!' type characters before ',' or ')'
							// become the F float suffix.
							if (_g825._g835(line, "System.Drawing.Font(") > -1 || _g3115._g3164(line, "new Font(", 0, false) > -1)
							{
								line = line.Replace("!,", "F,");
								line = line.Replace("!)", "F)");
							}
	
							// Nullable(Of is qualified with System.
							line = _g3115._g3160(line, "Nullable(Of ", "System.Nullable(Of ", true, false);
						}
	
						if (line.IndexOf('.') > -1)
						{
							if (_g3115.Copyright_LorriVik_g3166(line, "MyClass.", 0, true) > -1)
							{
								ConversionNotesManager._g2198(_g394.MyClassKeyword);
							}
						}
	
						ParenthesizeIntegerDivisionOperands(ref line);
	
						// Removes every occurrence of the _g3229 g3323 word followed by a space.
						line = _g3115._g3160(line, _g3229._g3323 + " ", "", false, true);
	
						// Keyword replacement runs after the spacing and cast steps above, so the
						// patterns written in VB casing have already been matched. CObj is then
						// replaced by the _g2230 helper.
						ReplaceKeywords(ref line);
						_g2230._g2248(ref line, "CObj", "object", true);
	
						if (line.IndexOf('=') > -1)
						{
							line = _g3115._g3158(line, " =new ", " = new ", true, true);
							line = _g3115._g3158(line, "=new ", " = new ", true, true);
						}
	
						// The order matters: '!' dictionary access is converted before nullable
						// and null-conditional handling, which look at '?' near '!'.
						ConvertDictionaryAccess(ref line);
	
						ConvertNullableTypes(ref line);
	
						ConvertNullConditionalOperators(ref line, out bool isExpressionBodyMethod);
						if (isExpressionBodyMethod)
						{
							continue;
						}
	
						// Runs near the end so backslashes added by the earlier rewrites are
						// escaped as well.
						EscapeBackslashesInStrings(ref line);
	
						// A line ending in "Class MyApplication" whose next code line equals the
						// _g3229 g3255 word is written commented. That next entry is also
						// overwritten with a commented copy, so it is emitted as a comment when
						// reached.
						if (_g3115._g3144(line, (line.Length - 1), "Class MyApplication", true, true))
						{
							int i = OperandScanner._g2539(lines, index + 1);
							if (i > -1)
							{
								if (lines[i].Trim() == _g3229._g3255)
								{
									line = CommentMarkers._g310(line);
									lines[i] = CommentMarkers._g300 + _g3115._g3189(lines[i].TrimEnd('\r'));
									AppendLine(result, line, temp);
									continue;
								}
							}
						}
	
						// Spacing is normalized at this point, after the operator rewrites.
						line = _g3115._g3158(line, "{ }", "{}", true, true);
						line = _g3115._g3158(line, "< >", "<>", true, true);
	
						if (line.IndexOf('=') > -1)
						{
							// VB accepts "=<" and "=>", so they become "<=" and ">=". The second
							// step undoes the first where an embedded expression follows: "a=<%= b
							// %>" becomes "a<=%= b %>" and then "a=<%= b %>" again.
							line = _g3115._g3158(line, "=<", "<=", true, true);
							line = _g3115._g3158(line, "<=%", "=<%", true, true);
							line = _g3115._g3158(line, "=>", ">=", true, true);
							line = _g3115._g3158(line, "< =", "<=", true, true);
							line = _g3115._g3158(line, "> =", ">=", true, true);
							line = _g3115._g3158(line, ": =", ":=", true, true);
						}
	
						line = _g3115._g3158(line, ") (", ")(", true, true);
						line = _g3115._g3158(line, "( ", "(", true, true);
						line = _g3115._g3158(line, " )", ")", true, true);
						line = _g3115._g3158(line, " ,", ",", true, true);
						line = _g3115._g3158(line, ")As", ") As", true, true);
	
						if (line.IndexOf('.') > -1)
						{
							// Each replacement text equals its search text, so these calls can
							// change only the letter case of matched text.
							line = _g3115._g3160(line, "System.EventArgs", "System.EventArgs", false, false);
							line = _g3115._g3160(line, "String.Empty", "String.Empty", true, false);
							line = _g3115._g3160(line, "Boolean.FalseString", "Boolean.FalseString", true, false);
							line = _g3115._g3160(line, "Boolean.TrueString", "Boolean.TrueString", true, false);
	
							if (_g825.Copyright_LorriVik_g836(line, "Convert") > -1)
							{
								line = _g3115._g3158(line, "Convert.ToInt16", "Convert.ToInt16", true, false);
								line = _g3115._g3158(line, "Convert.ToInt32", "Convert.ToInt32", true, false);
								line = _g3115._g3158(line, "Convert.ToInt64", "Convert.ToInt64", true, false);
								line = _g3115._g3158(line, "Convert.ToUInt16", "Convert.ToUInt16", true, false);
								line = _g3115._g3158(line, "Convert.ToUInt32", "Convert.ToUInt32", true, false);
								line = _g3115._g3158(line, "Convert.ToUInt64", "Convert.ToUInt64", true, false);
								line = _g3115._g3158(line, "Convert.ToString", "Convert.ToString", true, false);
								line = _g3115._g3158(line, "Convert.ToDecimal", "Convert.ToDecimal", true, false);
								line = _g3115._g3158(line, "Convert.ToBoolean", "Convert.ToBoolean", true, false);
								line = _g3115._g3158(line, "Convert.ToDouble", "Convert.ToDouble", true, false);
								line = _g3115._g3158(line, "Convert.ToSingle", "Convert.ToSingle", true, false);
								line = _g3115._g3158(line, "Convert.ToByte", "Convert.ToByte", true, false);
								line = _g3115._g3158(line, "Convert.ToSByte", "Convert.ToSByte", true, false);
								line = _g3115._g3158(line, "Convert.ToChar", "Convert.ToChar", true, false);
								line = _g3115._g3158(line, "Convert.ToDateTime", "Convert.ToDateTime", true, false);
							}
	
							line = _g3115._g3158(line, "console.", "Console.", true, false);
							line = _g3115._g3158(line, ".writeline(", ".WriteLine(", true, false);
							line = _g3115._g3158(line, ".readline()", ".ReadLine()", true, false);
	
							if (_g825.Copyright_LorriVik_g836(line, "System") > -1)
							{
								line = _g3115._g3158(line, "System.", "System.", true, false);
								line = _g3115._g3158(line, "System.CodeDom", "System.CodeDom", true, false);
								line = _g3115._g3158(line, "System.Collections", "System.Collections", true, false);
								line = _g3115._g3158(line, "System.Collections.Generic", "System.Collections.Generic", true, false);
								line = _g3115._g3158(line, "System.ComponentModel", "System.ComponentModel", true, false);
								line = _g3115._g3158(line, "System.Configuration", "System.Configuration", true, false);
								line = _g3115._g3158(line, "System.Data", "System.Data", true, false);
								line = _g3115._g3158(line, "System.Design", "System.Design", true, false);
								line = _g3115._g3158(line, "System.Diagnostics", "System.Diagnostics", true, false);
								line = _g3115._g3158(line, "System.DirectoryServices", "System.DirectoryServices", true, false);
								line = _g3115._g3158(line, "System.Drawing", "System.Drawing", true, false);
								line = _g3115._g3158(line, "System.EnterpriseServices", "System.EnterpriseServices", true, false);
								line = _g3115._g3158(line, "System.Globalization", "System.Globalization", true, false);
								line = _g3115._g3158(line, "System.IO", "System.IO", true, false);
								line = _g3115._g3158(line, "System.Linq", "System.Linq", true, false);
								line = _g3115._g3158(line, "System.Management", "System.Management", true, false);
								line = _g3115._g3158(line, "System.Messaging", "System.Messaging", true, false);
								line = _g3115._g3158(line, "System.Net", "System.Net", true, false);
								line = _g3115._g3158(line, "System.Reflection", "System.Reflection", true, false);
								line = _g3115._g3158(line, "System.Resources", "System.Resources", true, false);
								line = _g3115._g3158(line, "System.Runtime", "System.Runtime", true, false);
								line = _g3115._g3158(line, "System.Runtime.InteropServices", "System.Runtime.InteropServices", true, false);
								line = _g3115._g3158(line, "System.Runtime.Remoting", "System.Runtime.Remoting", true, false);
								line = _g3115._g3158(line, "System.Runtime.Serialization", "System.Runtime.Serialization", true, false);
								line = _g3115._g3158(line, "System.Security", "System.Security", true, false);
								line = _g3115._g3158(line, "System.ServiceProcess", "System.ServiceProcess", true, false);
								line = _g3115._g3158(line, "System.Text", "System.Text", true, false);
								line = _g3115._g3158(line, "System.Threading", "System.Threading", true, false);
								line = _g3115._g3158(line, "System.Threading.Tasks", "System.Threading.Tasks", true, false);
								line = _g3115._g3158(line, "System.Timers", "System.Timers", true, false);
								line = _g3115._g3158(line, "System.Web", "System.Web", true, false);
								line = _g3115._g3158(line, "System.Web.Services", "System.Web.Services", true, false);
								line = _g3115._g3158(line, "System.Web.UI", "System.Web.UI", true, false);
								line = _g3115._g3158(line, "System.Windows", "System.Windows", true, false);
								line = _g3115._g3158(line, "System.Windows.Forms", "System.Windows.Forms", true, false);
								line = _g3115._g3158(line, "System.Xml", "System.Xml", true, false);
							}
						}
	
						if (_g825._g835(line, _g3229._g3319) > -1)
						{
							// Puts a space between the operator word and the overloaded operator
							// symbol.
							line = _g3115._g3160(line, "Operator&", "Operator & ", false, true); // "Operator & "
							line = _g3115._g3160(line, "Operator^", "Operator ^", false, true); // "Operator ^ "
							line = _g3115._g3160(line, "Operator+", "Operator +", false, true); // "Operator + "
							line = _g3115._g3160(line, "Operator-", "Operator -", false, true); // "Operator - "
							line = _g3115._g3160(line, "Operator*", "Operator *", false, true); // "Operator * "
							line = _g3115._g3160(line, "Operator/", "Operator /", false, true); // "Operator / "
							line = _g3115._g3160(line, "Operator\\", "Operator \\", false, true); // "Operator \ "
							line = _g3115._g3160(line, "Operator=", "Operator =", false, true); // "Operator = "
							line = _g3115._g3160(line, "Operator<", "Operator <", false, true); // "Operator < "
							line = _g3115._g3160(line, "Operator>", "Operator >", false, true); // "Operator > "
						}
	
						if (line.IndexOf('(') > -1)
						{
							// A conversion of the empty string to Char becomes vbNullChar.
							if (line.Contains("\""))
							{
								line = _g3115._g3160(line, "CChar(\"\")", "vbNullChar", true, false);
								line = _g3115._g3160(line, "System.Convert.ToChar(\"\")", "vbNullChar", true, false);
								line = _g3115._g3160(line, "Convert.ToChar(\"\")", "vbNullChar", true, false);
								if (_g825._g835(line, _g3229._g3245) > -1)
								{
									line = _g3115._g3160(line, "CType(\"\", Char)", "vbNullChar", true, false);
									line = _g3115._g3160(line, "CType(\"\",Char)", "vbNullChar", true, false);
									line = _g3115._g3160(line, "CType(\"\", System.Char)", "vbNullChar", true, false);
									line = _g3115._g3160(line, "CType(\"\",System.Char)", "vbNullChar", true, false);
								}
							}
	
							ConvertDirectCastToConversionFunctions(ref line);
						}
	
						// A line starting with the _g3229 g3314 word followed by more text gets
						// one extra entry holding only that word for each unit of the count that
						// _g3115._g3178 returns for ',' in the rest of the line.
						if (_g3115._g3143(line, 0, _g3229._g3314, true, true) && line.Trim() != _g3229._g3314)
						{
							int startIndex = _g3115.Copyright_LorriVik_g3166(line, _g3229._g3314, 0, true) + _g3229._g3314.Length;
							int endIndex = _g3115._g3178(line.Substring(startIndex).Trim(), ',');
							if (endIndex > 0)
							{
								for (int i = 1; i <= endIndex; i++)
								{
									linesAdded++;
									lines.Insert(linesAdded, _g3115.Copyright_LorriVik_g3136(line) + _g3229._g3314);
								}
							}
						}
	
						// An empty "From {}" collection initializer is removed.
						line = _g3115._g3158(line, "From {}", "", true, true);
						line = _g3115._g3158(line, "From{}", "", true, true);
						// The g3249 word is dropped next to the g375 word, in either order.
						line = _g3115._g3158(line, _g3229._g375 + " " + _g3229._g3249, _g3229._g375, false, true);
						line = _g3115._g3158(line, _g3229._g3249 + " " + _g3229._g375, _g3229._g375, false, true);
						ConvertTypeCharacterDeclarations(ref line);
					}
				}
	
				AppendLine(result, line, temp);
			}
			catch
			{
				// Any exception in an entry writes a note followed by the last stored line text,
				// then the loop continues with the next entry.
				ConversionNotesManager._g2199(result, _g2174.Task, "The following line could not be converted:");
				result.Append("\r\n" + CurrentLine._g84);
			}
		}
		// A continuation still open at the end of input is written out after a note.
		if (joinLine == true)
		{
			ConversionNotesManager._g2190(result);
			result.Append("\r\n" + currentLine + line.Trim());
		}
		// Counts every list entry, including inserted entries and "ignore" markers. For example,
		// 12 entries with 2 blank and 3 comment lines give 7.
		codeLineCount = lines.Count - (skipCount + commentCount);
		if (showExecutionTimes)
		{
			TimingLog._g1074(sourceName, Environment.TickCount - startTime, "CP");
		}
		return result.ToString();
	}
	/// <summary>
	/// Writes one output line, preceded by CRLF unless the result is empty. The trailing comment
	/// split off earlier is cleaned and, if anything is left, appended after a space and the
	/// comment marker.
	/// </summary>
	private static void AppendLine(StringBuilder result, string line, string trailingComment)
	{
		ConversionNotesManager._g2190(result);
		if (result.Length == 0)
		{
			result.Append(line);
		}
		else
		{
			result.Append("\r\n" + line);
		}
	
		if (trailingComment.Length > 0)
		{
			Copyright_LorriVik_g2681.Copyright_LorriVik_g3106(ref trailingComment);
			if (trailingComment.Length > 0)
			{
				result.Append(" " + CommentMarkers.Copyright_LorriVik_g301 + trailingComment);
			}
		}
	}
	/// <summary>
	/// Replaces date literals delimited by '#' with System.DateTime constructions, then replaces
	/// type characters after numeric operands with literal suffix letters. Returns early when the
	/// App flag is set.
	/// </summary>
	private static void ConvertDateLiteralsAndTypeCharacters(ref string line)
	{
		int hashIndex = -1;
		// Each opening '#' is paired with the next '#'. The replacement text contains no '#', so
		// the search resumes from hashIndex + 1 in the rewritten line.
		while ((hashIndex = _g3115._g3165(line, "#", hashIndex + 1, true)) > -1)
		{
			if (App.Copyright_LorriVik_g46)
			{
				return;
			}
	
			int index = _g3115._g3165(line, "#", hashIndex + 1, true);
			if (index > hashIndex)
			{
				string s = line.Substring(hashIndex + 1, index - hashIndex - 1);
				// Only content accepted by _g3569._g3619 is converted; the parts come from '-' if
				// present, otherwise from '/'.
				if (_g3569._g3619(s))
				{
					string[] intArray;
					if (s.IndexOf('-') > -1)
					{
						intArray = s.Split('-');
					}
					else
					{
						intArray = s.Split('/');
					}
	
					bool isYear;
					// A four-character first part is read as year-month-day, otherwise as
					// month/day/year. Only the second form has leading zeros removed from the
					// month and day.
					if (intArray[0].Length == 4)
					{
						isYear = true;
					}
					else
					{
						isYear = false;
					}
	
					if (intArray.Length == 3)
					{
						if (isYear)
						{
							string year = intArray[0].Trim();
							string month = intArray[1].Trim();
							string day = intArray[2].Trim();
							line = _g825._g827(line, hashIndex, 1 + index - hashIndex, "new System.DateTime(" + year + ", " + month + ", " + day + ")");
						}
						else
						{
							string month = intArray[0].Trim().TrimStart('0');
							string day = intArray[1].Trim().TrimStart('0');
							string remainder = intArray[2].Trim();
							// A remainder longer than four characters holds a time after the year.
							// Substring(5) skips the four year digits and the separator that
							// follows them.
							if (remainder.Length > 4)
							{
								string year = remainder.Substring(0, 4);
								string timeString = remainder.Substring(5).Trim();
	
								bool isAM = _g825._g834(timeString, "am");
								bool isPM = !isAM && _g825._g834(timeString, "pm");
								if (isAM)
								{
									timeString = timeString.Substring(0, timeString.Length - "am".Length);
								}
								else if (isPM)
								{
									timeString = timeString.Substring(0, timeString.Length - "pm".Length);
								}
	
								string[] timeArray = _g3115.Copyright_LorriVik_g3161(timeString, ':', false);
								if (timeArray.Length == 2 || timeArray.Length == 3)
								{
									string hour = timeArray[0].Trim();
									int hourInt = Copyright_LorriVik_g2251._g2278(hour);
									// With pm, "#1/2/2020 3:05 pm#" gives hour 15, minute "5" and
									// seconds "0", producing new System.DateTime(2020, 1, 2, 15,
									// 5, 0). With am, an hour of 12 becomes 0.
									if (isAM)
									{
										if (hourInt == 12)
										{
											hour = "0";
										}
									}
									else if (isPM)
									{
										if (hourInt < 12)
										{
											hour = (hourInt + 12).ToString();
										}
									}
	
									// Leading zeros are removed so the numbers are not read as
									// octal, and "00" stays as "0" instead of becoming empty.
									if (hour == "00")
									{
										hour = "0";
									}
									else if (hour != "0")
									{
										hour = hour.TrimStart('0');
									}
	
									string minute = timeArray[1].Trim();
									if (minute == "00")
									{
										minute = "0";
									}
									else if (minute != "0")
									{
										minute = minute.TrimStart('0');
									}
	
									string seconds;
									if (timeArray.Length == 3)
									{
										seconds = timeArray[2].Trim();
										if (seconds == "00")
										{
											seconds = "0";
										}
										else if (seconds != "0")
										{
											seconds = seconds.TrimStart('0');
										}
									}
									else
									{
										seconds = "0";
									}
	
									line = _g825._g827(line, hashIndex, 1 + index - hashIndex, "new System.DateTime(" + year + ", " + month + ", " + day + ", " + hour + ", " + minute + ", " + seconds + ")");
								}
							}
							else
							{
								string year = remainder;
								line = _g825._g827(line, hashIndex, 1 + index - hashIndex, "new System.DateTime(" + year + ", " + month + ", " + day + ")");
							}
						}
					}
					else
					{
						// A date with other than three parts becomes a runtime conversion of the
						// original text.
						line = _g825._g827(line, hashIndex, 1 + index - hashIndex, "System.Convert.ToDateTime(\"" + s + "\")");
					}
				}
			}
		}
	
		// '$' is skipped here because strings have no literal suffix.
		// ConvertTypeCharacterDeclarations handles it.
		if (line.IndexOfAny(TypeCharacters) > -1)
		{
			for (int j = 0; j < TypeCharacters.Length; j++)
			{
				if (TypeCharacters[j] == '$')
				{
					continue;
				}
	
				int index = -1;
				// The loop stops at a match at position 0 as well as at no match, because index -
				// 1 is read below.
				while ((index = _g3115._g3164(line, TypeCharacters[j], index + 1)) > 0)
				{
					if (App.Copyright_LorriVik_g46)
					{
						return;
					}
	
					// A type character after a space, '.', '"' or ')' is left alone; '&' after a
					// space, for example, is concatenation.
					if (line[index - 1] != ' ' && line[index - 1] != '.' && line[index - 1] != '"' && line[index - 1] != ')')
					{
						// The suffix changes only when the operand before it passes the _g2253
						// check. '&' then becomes L, '#' R, '!' F, '@' D and '%' I, so "5&"
						// becomes "5L".
						if (Copyright_LorriVik_g2251._g2253(OperandScanner._g2549(line, index, _g2488.UnaryOps)))
						{
							if (TypeCharacters[j] == '&')
							{
								line = _g825._g828(line, index, ('L'));
							}
							else if (TypeCharacters[j] == '#')
							{
								line = _g825._g828(line, index, ('R'));
							}
							else if (TypeCharacters[j] == '!')
							{
								line = _g825._g828(line, index, ('F'));
							}
							else if (TypeCharacters[j] == '@')
							{
								line = _g825._g828(line, index, ('D'));
							}
							else if (TypeCharacters[j] == '%')
							{
								line = _g825._g828(line, index, ('I'));
							}
							else
							{
								line = line.Remove(index, 1);
							}
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// Turns type characters on declared names into explicit type clauses with _g3229 g3234, using
	/// GetTypeNameForSuffix. The suffix character is then removed; the removal at index works
	/// because every insertion is made after index.
	/// </summary>
	private static void ConvertTypeCharacterDeclarations(ref string line)
	{
		if (line.IndexOfAny(TypeCharacters) > -1)
		{
			for (int j = 0; j < TypeCharacters.Length; j++)
			{
				int index = -1;
				while ((index = _g3115._g3164(line, TypeCharacters[j], index + 1)) > 0)
				{
					if (App.Copyright_LorriVik_g46)
					{
						return;
					}
	
					// The character before the suffix must pass CodeWords._g2079; the word that
					// ends there is taken as the declared name.
					if (CodeWords._g2079(line[index - 1]))
					{
						string variable = CodeWords._g2083(line, index - 1);
						if (variable.Length > 0)
						{
							int variableIndex = _g825._g838(line, variable, index);
							if (variableIndex > 0)
							{
								string leftSide = line.Substring(0, variableIndex).Trim();
								// After one of the g3342, g372, g374 or g3319 words, a name
								// followed by a parameter list gets its type after the closing
								// parenthesis, and any other name gets it right after the name.
								if (_g3115._g3144(leftSide, (leftSide.Length - 1), _g3229._g3342, false, true) || _g3115._g3144(leftSide, (leftSide.Length - 1), _g3229._g372, false, true) || _g3115._g3144(leftSide, (leftSide.Length - 1), _g3229._g374, false, true) || _g3115._g3144(leftSide, (leftSide.Length - 1), _g3229._g3319, false, true))
								{
									if (_g3115._g3180(line, index + 1) == '(')
									{
										int leftParenSpot = line.IndexOf('(', index + 1);
										int rightParenSpot = BracketMatching._g323(line, leftParenSpot);
										if (rightParenSpot > -1)
										{
											string str = GetTypeNameForSuffix(TypeCharacters[j]);
											if (str.Length > 0)
											{
												line = line.Insert(rightParenSpot + 1, " " + _g3229._g3234 + " " + str); // insert the type after the right paren
											}
										}
									}
									else
									{
										string str = GetTypeNameForSuffix(TypeCharacters[j]);
										if (str.Length > 0)
										{
											line = line.Insert(index + 1, " " + _g3229._g3234 + " " + str); // insert the type after the name
										}
									}
								}
								else if (_g3115._g3144(leftSide, (leftSide.Length - 1), _g3229._g3249, false, true) || _g3115._g3144(leftSide, (leftSide.Length - 1), _g3229.Copyright_LorriVik_g3241, false, true) || _g3115._g3144(leftSide, (leftSide.Length - 1), _g3229._g375, false, true) || _g3115._g3144(leftSide, (leftSide.Length - 1), _g3229._g3339, false, true) || _g3115._g3144(leftSide, (leftSide.Length - 1), _g3229.Copyright_LorriVik_g3331, false, true) || _g3115._g3144(leftSide, (leftSide.Length - 1), _g3229._g3328, false, true) || _g3115._g3144(leftSide, (leftSide.Length - 1), _g3229._g3329, false, true) || _g3115._g3144(leftSide, (leftSide.Length - 1), _g3229._g154, false, true) || _g3115._g3144(leftSide, (leftSide.Length - 1), _g3229._g3292, false, true) || _g3115._g3144(leftSide, (leftSide.Length - 1), _g3229.Copyright_LorriVik_g3236, false, true) || _g3115._g3144(leftSide, (leftSide.Length - 1), _g3229._g3235, false, true))
								{
									string str = GetTypeNameForSuffix(TypeCharacters[j]);
									if (str.Length > 0)
									{
										line = line.Insert(index + 1, " " + _g3229._g3234 + " " + str); // insert the type after the name
									}
								}
								else if (_g825._g832(leftSide, '(') || _g825._g832(leftSide, ','))
								{
									if (_g3115.Copyright_LorriVik_g3166(line, _g3229._g3342, 0, true) > -1 || _g3115.Copyright_LorriVik_g3166(line, _g3229._g372, 0, true) > -1 || _g3115.Copyright_LorriVik_g3166(line, _g3229._g374, 0, true) > -1 || _g3115.Copyright_LorriVik_g3166(line, _g3229._g3319, 0, true) > -1)
									{
										string str = GetTypeNameForSuffix(TypeCharacters[j]);
										if (str.Length > 0)
										{
											line = line.Insert(index + 1, " " + _g3229._g3234 + " " + str); // insert the type after the name
										}
									}
									else if (_g825._g832(leftSide, ',') && BracketMatching._g334(line, index, (_g313.Round)) == false && (_g3115._g3143(leftSide, 0, _g3229._g3249, false, true) || _g3115._g3143(leftSide, 0, _g3229.Copyright_LorriVik_g3241, false, true) || _g3115._g3143(leftSide, 0, _g3229._g375, false, true) || _g3115._g3143(leftSide, 0, _g3229._g3339, false, true) || _g3115._g3143(leftSide, 0, _g3229.Copyright_LorriVik_g3331, false, true) || _g3115._g3143(leftSide, 0, _g3229._g3328, false, true) || _g3115._g3143(leftSide, 0, _g3229._g3329, false, true) || _g3115._g3143(leftSide, 0, _g3229._g154, false, true) || _g3115._g3143(leftSide, 0, _g3229._g3292, false, true)))
									{
										string str = GetTypeNameForSuffix(TypeCharacters[j]);
										if (str.Length > 0)
										{
											line = line.Insert(index + 1, " " + _g3229._g3234 + " " + str); // insert the type after the name
										}
									}
								}
								else if (TypeCharacters[j] == '&')
								{
									char nextChar = _g3115._g3180(line, index + 1);
									if (CodeWords._g2078(nextChar) || char.IsDigit(nextChar))
									{
										continue;
									}
									else if (nextChar == '(')
									{
										int pIndex = line.IndexOf('(', index + 1);
										if (_g3115._g3180(line, pIndex + 1) != ')')
										{
											continue;
										}
									}
								}
							}
	
							line = line.Remove(index, 1);
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// Returns "" for any other character; callers test for the empty result and then insert no
	/// type clause.
	/// </summary>
	private static string GetTypeNameForSuffix(char suffix)
	{
		switch (suffix)
		{
			case '$':
				return "String";
			case '%':
				return "Integer";
			case '&':
				return "Long";
			case '#':
				return "Double";
			case '!':
				return "Single";
			case '@':
				return "Decimal";
			default:
				return "";
		}
	}
	/// <summary>
	/// Doubles backslashes inside string literals. index starts at -2 so the first search begins at
	/// 0. Each step moves on by 2, past the two characters a doubled backslash occupies. A
	/// backslash at position 0 ends the loop.
	/// </summary>
	private static void EscapeBackslashesInStrings(ref string line)
	{
		int index = -2;
		while ((index = line.IndexOf('\\', index + 2)) > 0)
		{
			if (App.Copyright_LorriVik_g46)
			{
				return;
			}
	
			if (_g3115.Copyright_LorriVik_g3171(line, index))
			{
				int firstQuote = _g3115._g3157(line, index);
				// Backslashes are left single when the quote from _g3157 starts a joined
				// multi-line literal.
				if (!IsMultilineLiteralStart(line, firstQuote))
				{
					line = _g825._g828(line, index, "\\\\");
				}
			}
		}
	}
	/// <summary>
	/// True when the quote at quoteIndex is immediately followed by MultilineOpenTag; a quoteIndex
	/// of -1 returns false.
	/// </summary>
	public static bool IsMultilineLiteralStart(string line, int quoteIndex)
	{
		return quoteIndex > -1 && _g825._g830(line.Substring(quoteIndex + 1), MultilineOpenTag);
	}
	/// <summary>
	/// Replaces a call to the _g3229 g3245 word with two arguments by the matching VB conversion
	/// function when the second argument, lowercased, names a known type. For example, "W(x,
	/// Integer)" becomes "CInt(x)". Other type names leave the call unchanged.
	/// </summary>
	private static void ConvertDirectCastToConversionFunctions(ref string line)
	{
		if (line.IndexOf('(') > -1)
		{
			int index = -1;
			while ((index = _g3115.Copyright_LorriVik_g3166(line, _g3229._g3245, index + 1, true)) > -1)
			{
				if (App.Copyright_LorriVik_g46)
				{
					return;
				}
	
				// The '(' must come right after the word, so longer identifiers that merely start
				// with it are skipped.
				if (_g3115._g3180(line, index + _g3229._g3245.Length) == '(')
				{
					int leftParenIndex = line.IndexOf('(', index);
					int rightParenIndex = BracketMatching._g323(line, leftParenIndex);
					if (rightParenIndex > -1)
					{
						string parametersStr = BracketMatching.Copyright_LorriVik_g321(line, leftParenIndex, rightParenIndex);
						if (parametersStr.Length > 0)
						{
							string[] parameters = _g3115.Copyright_LorriVik_g3161(parametersStr, ',', false);
							if (parameters.Length == 2)
							{
								switch (parameters[1].Trim().ToLower())
								{
									case "integer":
									case "int32":
									case "system.int32":
										line = _g825._g827(line, index, 1 + rightParenIndex - index, "CInt(" + parameters[0].Trim() + ")");
										break;
									case "int64":
									case "system.int64":
									case "long":
										line = _g825._g827(line, index, 1 + rightParenIndex - index, "CLng(" + parameters[0].Trim() + ")");
										break;
									case "short":
									case "int16":
									case "system.int16":
										line = _g825._g827(line, index, 1 + rightParenIndex - index, "CShort(" + parameters[0].Trim() + ")");
										break;
									case "uinteger":
									case "uint32":
									case "system.uint32":
										line = _g825._g827(line, index, 1 + rightParenIndex - index, "CUInt(" + parameters[0].Trim() + ")");
										break;
									case "ulong":
									case "uint64":
									case "system.uint64":
										line = _g825._g827(line, index, 1 + rightParenIndex - index, "CULng(" + parameters[0].Trim() + ")");
										break;
									case "ushort":
									case "uint16":
									case "system.uint16":
										line = _g825._g827(line, index, 1 + rightParenIndex - index, "CUShort(" + parameters[0].Trim() + ")");
										break;
									case "double":
									case "system.double":
										line = _g825._g827(line, index, 1 + rightParenIndex - index, "CDbl(" + parameters[0].Trim() + ")");
										break;
									case "single":
									case "system.single":
										line = _g825._g827(line, index, 1 + rightParenIndex - index, "CSng(" + parameters[0].Trim() + ")");
										break;
									case "byte":
									case "system.byte":
										line = _g825._g827(line, index, 1 + rightParenIndex - index, "CByte(" + parameters[0].Trim() + ")");
										break;
									case "sbyte":
									case "system.sbyte":
										line = _g825._g827(line, index, 1 + rightParenIndex - index, "CSByte(" + parameters[0].Trim() + ")");
										break;
									case "string":
									case "system.string":
										line = _g825._g827(line, index, 1 + rightParenIndex - index, "CStr(" + parameters[0].Trim() + ")");
										break;
									case "boolean":
									case "system.boolean":
										line = _g825._g827(line, index, 1 + rightParenIndex - index, "CBool(" + parameters[0].Trim() + ")");
										break;
									case "char":
									case "system.char":
										line = _g825._g827(line, index, 1 + rightParenIndex - index, "CChar(" + parameters[0].Trim() + ")");
										break;
									case "date":
									case "datetime":
									case "system.datetime":
										line = _g825._g827(line, index, 1 + rightParenIndex - index, "CDate(" + parameters[0].Trim() + ")");
										break;
									case "decimal":
									case "system.decimal":
										line = _g825._g827(line, index, 1 + rightParenIndex - index, "CDec(" + parameters[0].Trim() + ")");
										break;
								}
							}
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// Flags lines that look like VB6: a leading Set, Let, Kill, Close or Open statement followed
	/// by a word character, the BEGIN and "Unload Me" lines, or "VERSION " followed by a digit.
	/// </summary>
	private static bool IsVb6Code(string line)
	{
		foreach (string s in Vb6Statements)
		{
			if (_g3115._g3143(line, 0, s + " ", true, true))
			{
				int convertedIndex = _g825._g835(line, s);
				if (CodeWords._g2078(_g3115._g3180(line, convertedIndex + s.Length)))
				{
					return true;
				}
			}
		}
	
		if (line.Trim() == "BEGIN")
		{
			return true;
		}
	
		if (line.Trim() == "Unload Me")
		{
			return true;
		}
	
		if (_g825._g830(line, "VERSION "))
		{
			int versionIndex = _g825._g835(line, "VERSION ");
			if (char.IsDigit(_g3115._g3180(line, versionIndex + "VERSION ".Length)))
			{
				return true;
			}
		}
	
		return false;
	}
	/// <summary>
	/// Moves a modifier found inside a declaration to its front. Two known pairs are first swapped
	/// into a fixed order. Then the first modifier group found, in the listed order, is removed and
	/// placed after the indentation, or after the leading attribute when the line has one.
	/// </summary>
	private static void ReorderModifiers(ref string line)
	{
		line = _g3115._g3158(line, _g3229._g3292 + " " + _g3229._g154, _g3229._g154 + " " + _g3229._g3292, false, true);
		line = _g3115._g3158(line, _g3229._g154 + " " + _g3229._g3328, _g3229._g3328 + " " + _g3229._g154, false, true);
		string tempStr = line.Trim();
		string statementConnector;
		bool inEnum = AttributeConversion.IsAttributeLine(line);
		string enumValueSupplied;
		if (inEnum)
		{
			// For an attribute line, the attribute text up to its matching bracket is kept apart,
			// and only the rest is searched. A line with nothing after the attribute is left
			// unchanged.
			int index = line.IndexOf('<');
			int startIndex = BracketMatching._g344(line, index);
			statementConnector = line.Substring(index, 1 + startIndex - index);
			tempStr = line.Substring(startIndex + 1).Trim();
			if (tempStr.Length == 0)
			{
				return;
			}
		}
		else
		{
			statementConnector = "";
		}
	
		// Each pattern needs a space before the modifier, so a modifier that already starts the
		// trimmed text is not found and not moved.
		if (_g3115._g3164(tempStr, " " + _g3229._g3329 + " ", 0, true) > -1)
		{
			enumValueSupplied = _g3229._g3329 + " ";
		}
		else if (_g3115._g3164(tempStr, " " + _g3229._g3328 + " ", 0, true) > -1)
		{
			enumValueSupplied = _g3229._g3328 + " ";
		}
		else if (_g3115._g3164(tempStr, " " + _g3229._g154 + " " + _g3229._g3292 + " ", 0, true) > -1)
		{
			enumValueSupplied = _g3229._g154 + " " + _g3229._g3292 + " ";
		}
		else if (_g3115._g3164(tempStr, " " + _g3229._g3328 + " " + _g3229._g154 + " ", 0, true) > -1)
		{
			enumValueSupplied = _g3229._g3328 + " " + _g3229._g154 + " ";
		}
		else if (_g3115._g3164(tempStr, " " + _g3229._g3292 + " ", 0, true) > -1)
		{
			// A g3292 found where it follows g154 is left in place, since the pair already has the
			// order set at the top.
			if (_g3115._g3164(tempStr, _g3229._g154 + " " + _g3229._g3292, 0, true) == -1)
			{
				enumValueSupplied = _g3229._g3292 + " ";
			}
			else
			{
				enumValueSupplied = "";
			}
		}
		else if (_g3115._g3164(tempStr, " " + _g3229._g154 + " ", 0, true) > -1)
		{
			if (_g3115._g3164(tempStr, _g3229._g154 + " " + _g3229._g3292, 0, true) == -1 && _g3115._g3164(tempStr, _g3229._g3328 + " " + _g3229._g154, 0, true) == -1)
			{
				enumValueSupplied = _g3229._g154 + " ";
			}
			else
			{
				enumValueSupplied = "";
			}
		}
		else
		{
			enumValueSupplied = "";
		}
	
		if (enumValueSupplied.Length > 0)
		{
			if (inEnum)
			{
				tempStr = _g3115._g3158(tempStr, enumValueSupplied, "", false, true);
	
				line = _g3115.Copyright_LorriVik_g3136(line) + statementConnector + " " + enumValueSupplied + tempStr;
			}
			else
			{
				line = _g3115._g3158(line, enumValueSupplied, "", false, true);
				line = _g3115.Copyright_LorriVik_g3136(line) + enumValueSupplied + line.Trim();
			}
		}
	}
	/// <summary>
	/// Splits a single-line If into block form by inserting entries after the current one through
	/// insertIndex. "ElseIf" is written as "Else If" while the method works and restored at every
	/// exit.
	/// </summary>
	private static void SplitSingleLineIf(ref string line, ref int insertIndex, List<string> lines)
	{
		line = _g3115._g3160(line, "ElseIf", "Else If", true, true);
		int thenIndex = _g3115.Copyright_LorriVik_g3166(line, _g3229._g3344, 0, true);
		string blockType = "";
		int ifIndex = -1;
		if (line.IndexOf('(') > -1)
		{
			// Handles a g372 or g3342 word directly followed by '(' and a _g3229 g3295 statement
			// after the closing parenthesis. The statement moves to an indented entry, followed by
			// an entry with "End" and the block word.
			ifIndex = _g3115.Copyright_LorriVik_g3166(line, _g3229._g372 + "(", 0, true);
			if (ifIndex > -1)
			{
				blockType = _g3229._g372;
			}
			else
			{
				ifIndex = _g3115.Copyright_LorriVik_g3166(line, _g3229._g3342 + "(", 0, true);
				if (ifIndex > -1)
				{
					blockType = _g3229._g3342;
				}
			}
		}
	
		if (ifIndex > -1)
		{
			if (thenIndex == -1)
			{
				line = _g3115._g3160(line, "Else If", "ElseIf", true, true);
				return;
			}
	
			int leftParenIndex = line.IndexOf('(', ifIndex);
			int rightParenIndex = BracketMatching._g323(line, leftParenIndex);
			if (rightParenIndex > -1 && rightParenIndex + 1 < line.Length)
			{
				string nextScriptChar = line.Substring(rightParenIndex + 1).TrimStart();
				if (_g3115._g3143(nextScriptChar, 0, _g3229._g3295, false, true))
				{
					line = line.Substring(0, rightParenIndex + 1);
					int numParensNext = 0;
					// Trailing ')' characters with no matching '(' inside the moved text are
					// removed one at a time and counted. For "If a Then b())", one ')' is removed
					// and put on its own entry after the End line.
					while (_g825._g832(nextScriptChar, ')'))
					{
						if (App.Copyright_LorriVik_g46)
						{
							return;
						}
	
						if (BracketMatching._g328(nextScriptChar, nextScriptChar.Length - 1) != -1)
						{
							break;
						}
	
						numParensNext++;
						nextScriptChar = nextScriptChar.Substring(0, nextScriptChar.Length - 1).TrimEnd();
					}
	
					string lineWhitespacePrefix = _g3115.Copyright_LorriVik_g3136(line);
					insertIndex++;
					lines.Insert(insertIndex, lineWhitespacePrefix + GeneratedCodeConstants._g3205 + nextScriptChar); // new block statement with remainder
					insertIndex++;
					lines.Insert(insertIndex, lineWhitespacePrefix + "End " + blockType);
					if (numParensNext > 0) // left over parens
					{
						insertIndex++;
						lines.Insert(insertIndex, lineWhitespacePrefix + _g3115.Copyright_LorriVik_g3186(numParensNext, ")"));
					}
				}
			}
		}
	
		// A g3295 or "Else If" line missing the g3344 word gets it appended. Text after g3344
		// moves to an indented entry, and a leading ':' there suppresses the closing line.
		if (_g3115._g3143(line, 0, _g3229._g3295, true, true) || _g3115._g3143(line, 0, "Else If", true, true))
		{
			if (thenIndex == -1)
			{
				line = line + " " + _g3229._g3344;
			}
			else if (!_g3115._g3144(line, (line.Length - 1), _g3229._g3344, true, true))
			{
				string remainder = line.Substring(thenIndex + _g3229._g3344.Length).Trim();
				line = line.Substring(0, thenIndex + _g3229._g3344.Length).TrimEnd();
				bool addEndIf;
				if (_g825._g829(remainder, ':'))
				{
					remainder = remainder.Substring(1).TrimStart();
					addEndIf = false;
				}
				else
				{
					addEndIf = true;
				}
	
				string insertString = _g3115.Copyright_LorriVik_g3136(line) + GeneratedCodeConstants._g3205 + remainder;
				string insertString2 = "";
				if (addEndIf)
				{
					// When the moved text holds more of the g3253 word than of the g3344 word, it
					// is split at the last g3253, and that part becomes its own entry.
					int elsePos = _g3115._g3177(insertString, _g3229._g3344);
					int endPos = _g3115._g3177(insertString, _g3229._g3253);
					if (endPos > elsePos)
					{
						int splitPos = _g3115._g3169(insertString, _g3229._g3253, -1, true);
						insertString2 = _g3115.Copyright_LorriVik_g3136(line) + insertString.Substring(splitPos);
						insertString = insertString.Substring(0, splitPos).TrimEnd();
					}
				}
	
				insertIndex++;
				lines.Insert(insertIndex, insertString);
				if (insertString2.Length > 0)
				{
					insertIndex++;
					lines.Insert(insertIndex, insertString2);
				}
	
				// A g3295 line gets its closing _g3229 g3261 entry unless the moved text already
				// ends with that word.
				if (addEndIf == true && _g3115._g3143(line, 0, _g3229._g3295, true, true) && !_g3115._g3144(insertString, (insertString.Length - 1), _g3229.Copyright_LorriVik_g3261, true, true))
				{
					insertIndex++;
					lines.Insert(insertIndex, _g3115.Copyright_LorriVik_g3136(line) + _g3229.Copyright_LorriVik_g3261);
				}
			}
		}
	
		// A g3253 word outside square brackets, on a line not starting with g3238, also splits.
		// Text after a leading g3253 moves to an indented entry; otherwise the line splits before
		// a later g3253 unless a ':' comes first.
		int commentIndex = _g3115.Copyright_LorriVik_g3166(line, _g3229._g3253, 0, true);
		if (commentIndex > -1 && !_g3115._g3143(line, 0, _g3229._g3238, true, true) && !BracketMatching._g334(line, commentIndex, _g313.Square))
		{
			if (_g3115._g3143(line, 0, _g3229._g3253, true, true) && line.Trim() != _g3229._g3253 && !_g3115._g3143(line, 0, "Else If", true, true))
			{
				string remainder = line.Substring(commentIndex + _g3229._g3253.Length).Trim();
				line = line.Substring(0, commentIndex + _g3229._g3253.Length).TrimEnd();
				if (_g825._g829(remainder, ':'))
				{
					remainder = remainder.Substring(1);
				}
	
				string insertString = _g3115.Copyright_LorriVik_g3136(line) + GeneratedCodeConstants._g3205 + remainder;
				insertIndex++;
				lines.Insert(insertIndex, insertString);
			}
			else
			{
				int whitespacePrefix = line.Length - line.TrimStart().Length;
				commentIndex = _g3115.Copyright_LorriVik_g3166(line, _g3229._g3253, whitespacePrefix + 1, true);
				int startCommentIndex = _g3115._g3164(line, ':', 0);
				if (commentIndex > -1)
				{
					if (startCommentIndex == -1 || startCommentIndex > commentIndex)
					{
						string remainder = line.Substring(commentIndex).Trim();
						line = line.Substring(0, commentIndex).TrimEnd();
	
						string insertString = _g3115.Copyright_LorriVik_g3136(line) + remainder;
	
						if (_g825._g830(insertString, GeneratedCodeConstants._g3205))
						{
							insertString = insertString.Substring(GeneratedCodeConstants._g3205.Length);
						}
	
						insertIndex++;
						lines.Insert(insertIndex, insertString);
					}
				}
			}
		}
	
		line = _g3115._g3160(line, "Else If", "ElseIf", true, true);
	}
	/// <summary>
	/// Rewrites XML axis syntax into method calls. Attribute access ".@name" or ".@&lt;name&gt;"
	/// becomes Attribute or SetAttributeValue, "...&lt;name&gt;" becomes Descendants,
	/// ".&lt;name&gt;" becomes Elements, and a following index becomes ElementAtOrDefault.
	/// Descendants runs first because ".&lt;" would also match inside "...&lt;".
	/// </summary>
	private static void ConvertXmlAxisProperties(ref string line)
	{
		if (line.IndexOf('.') > -1)
		{
			int index = -1;
			while ((index = _g3115._g3165(line, ".@", index + 1, true)) > -1)
			{
				if (App.Copyright_LorriVik_g46)
				{
					return;
				}
	
				// The attribute name is replaced with a placeholder identifier so that it can be analyzed like a member access.
				const string PlaceHolder = "Foo";
				string name;
				if (_g3115._g3180(line, index + ".@".Length) == '<')
				{
					int leftAngleBracketIndex = line.IndexOf('<', index);
					int rightAngleBracketIndex = BracketMatching._g323(line, leftAngleBracketIndex);
					name = BracketMatching.Copyright_LorriVik_g321(line, leftAngleBracketIndex, rightAngleBracketIndex); // text between < >
	
					if (name.Length == 0 || !_g825._g830(line.Substring(index).TrimStart(), ".@<" + name + ">"))
					{
						continue;
					}
	
					// For ".@<name>", everything from '@' to the closing '>' is replaced by the
					// placeholder.
					line = _g825._g827(line, index + 1, rightAngleBracketIndex - index, PlaceHolder);
				}
				else
				{
					name = CodeWords.Copyright_LorriVik_g2086(line, index + 2);
					if (name.Length == 0 || !_g3115._g3143(line, index, ".@" + name, true, true))
					{
						continue;
					}
					line = _g825._g827(line, index + 1, 1 + name.Length, PlaceHolder);
				}
	
				string assignedValue;
				string setMethodStatement;
				// An assignment to the attribute, as reported by _g2142, becomes a
				// SetAttributeValue call. Everything after the member access is replaced by the
				// call.
				if (_g2142.Copyright_LorriVik_g2151(line, PlaceHolder, index + 1, out assignedValue, out setMethodStatement))
				{
					line = line.Substring(0, index + 1) + "SetAttributeValue(\"" + name + "\", " + assignedValue + ")";
				}
				else
				{
					// A read becomes a cast. For "x = e.@id", the text becomes "x = e.Foo", then
					// "x = DirectCast(e.Foo, String)", and finally "x =
					// DirectCast(e.Attribute("id"), String)".
					string variableBeforeStatement = OperandScanner._g2549(line, index, _g2488.None);
					if (variableBeforeStatement.Length > 0)
					{
						int variableBeforeIndex = _g825._g838(line, variableBeforeStatement, index);
						const string CastBeforeBegin = "DirectCast(";
						line = line.Insert(index + 1 + PlaceHolder.Length, ", String)");
						line = line.Insert(variableBeforeIndex, CastBeforeBegin);
						// index is moved right by the inserted "DirectCast(" so it still points at
						// the dot before the placeholder.
						index += CastBeforeBegin.Length;
					}
	
					line = _g825._g827(line, index + 1, PlaceHolder.Length, "Attribute(\"" + name + "\")");
				}
			}
		}
	
		// Step 1:
		// Replace any "...<name>" with a Descendants call so it doesn't interfere with Step #2.
		if (line.IndexOf('.') > -1)
		{
			int index = -1;
			while ((index = _g3115._g3165(line, "...<", index + 1, true)) > -1)
			{
				if (App.Copyright_LorriVik_g46)
				{
					return;
				}
	
				int leftAngleBracketIndex = index + 3;
				int rightAngleBracketIndex = BracketMatching._g323(line, leftAngleBracketIndex);
				if (rightAngleBracketIndex > -1)
				{
					string nameStr = BracketMatching.Copyright_LorriVik_g321(line, leftAngleBracketIndex, rightAngleBracketIndex);
					if (nameStr.Length > 0)
					{
						// The replacement starts after the first dot, so "a...<b>" becomes
						// "a.Descendants("b")".
						line = _g825._g827(line, index + 1, rightAngleBracketIndex - index, "Descendants(\"" + nameStr + "\")");
					}
				}
			}
		}
	
		// Add an ElementAtOrDefault in place of usage of an index value after a Descendants call.
		// e.g. from Descendants("a")(1) to Descendants("a").ElementAtOrDefault(1)
		if (line.IndexOf('(') > -1)
		{
			int index = -1;
			while ((index = _g3115._g3164(line, "Descendants(", index + 1, true)) > -1)
			{
				if (App.Copyright_LorriVik_g46)
				{
					return;
				}
	
				int leftParenIndex = line.IndexOf('(', index);
				int rightParenIndex = BracketMatching._g323(line, leftParenIndex);
				if (rightParenIndex > -1 && rightParenIndex + 1 < line.Length && _g3115._g3180(line, rightParenIndex + 1) == '(')
				{
					// "Descendants("a")(1)" gets ".ElementAtOrDefault" before the index argument.
					line = line.Insert(rightParenIndex + 1, ".ElementAtOrDefault");
				}
			}
		}
	
		// Step 2:
		// Replace the ".<name>" format with an Elements call.
		if (line.IndexOf('.') > -1)
		{
			int index = -1;
			while ((index = _g3115._g3165(line, ".<", index + 1, true)) > -1)
			{
				if (App.Copyright_LorriVik_g46)
				{
					return;
				}
	
				int leftAngleBracketIndex = index + 1;
				int rightAngleBracketIndex = BracketMatching._g323(line, leftAngleBracketIndex);
				if (rightAngleBracketIndex > -1)
				{
					string nameStr = BracketMatching.Copyright_LorriVik_g321(line, leftAngleBracketIndex, rightAngleBracketIndex);
					if (nameStr.Length > 0)
					{
						// "a.<b>" becomes "a.Elements("b")"; an empty name between the brackets is
						// left unchanged.
						line = _g825._g827(line, index + 1, rightAngleBracketIndex - index, "Elements(\"" + nameStr + "\")");
					}
				}
			}
		}
	
		// Add an ElementAtOrDefault in place of usage of an index value after an Elements call.
		// e.g. from Elements("a")(1) to Elements("a").ElementAtOrDefault(1)
		if (line.IndexOf('(') > -1)
		{
			int index = -1;
			while ((index = _g3115._g3164(line, "Elements(", index + 1, true)) > -1)
			{
				if (App.Copyright_LorriVik_g46)
				{
					return;
				}
	
				int leftParenIndex = line.IndexOf('(', index);
				int rightParenIndex = BracketMatching._g323(line, leftParenIndex);
				if (rightParenIndex > -1 && rightParenIndex + 1 < line.Length && _g3115._g3180(line, rightParenIndex + 1) == '(')
				{
					line = line.Insert(rightParenIndex + 1, ".ElementAtOrDefault");
				}
			}
		}
	}
	public static void EscapeXmlLiteralCharacters(ref string line)
	{
		// All colons and dashes are replaced first; then "%:", "<!--" and "-->" are put back so
		// embedded expression openers and XML comment delimiters keep their form.
		line = _g3115._g3159(line, ":", TempColon, true, true);
		line = _g3115._g3159(line, "-", TempDash, true, true);
	
		line = _g3115._g3159(line, "%" + TempColon, "%:", true, true);
		line = _g3115._g3159(line, "!" + TempDash + TempDash, "!--", true, true);
		line = _g3115._g3159(line, TempDash + TempDash + ">", "-->", true, true);
	}
	/// <summary>
	/// Plain replacement of both placeholders, so any colon or dash hidden by
	/// EscapeXmlLiteralCharacters comes back.
	/// </summary>
	public static void RestoreXmlLiteralCharacters(ref string line)
	{
		line = line.Replace(TempColon, ":");
		line = line.Replace(TempDash, "-");
	}
	/// <summary>
	/// Converts VB dictionary member access with '!' to indexer form, so "d!key" becomes d["key"].
	/// Lines starting with '#' are left unchanged, and a '!' at the end of the line stops the scan.
	/// </summary>
	private static void ConvertDictionaryAccess(ref string line)
	{
		if (_g3115._g3143(line, 0, '#', true))
		{
			return;
		}
	
		int index = -1;
		while ((index = _g3115._g3164(line, '!', index + 1)) > -1)
		{
			if (App.Copyright_LorriVik_g46)
			{
				return;
			}
	
			if (index + 1 == line.Length)
			{
				break;
			}
	
			// A '!' not preceded by '?' needs a non-empty operand before it that fails the _g2254
			// check; otherwise it is left as it is.
			if (index <= 0 || _g3115._g3182(line, index - 1) != '?')
			{
				string beforeIndex = OperandScanner._g2549(line, index, _g2488.None).Trim();
				if ((beforeIndex.Length > 0 && Copyright_LorriVik_g2251._g2254(beforeIndex)) || beforeIndex.Length == 0)
				{
					continue;
				}
			}
	
			string member = CodeWords.Copyright_LorriVik_g2086(line, index + 1);
			if (member.Length > 0)
			{
				// A space after the '!' is removed before the member name is wrapped.
				if (line[index + 1] == ' ')
				{
					line = line.Remove(index + 1, 1);
				}
				line = _g825._g827(line, index, 1 + member.Length, "[\"" + member + "\"]");
			}
		}
	}
	/// <summary>
	/// Rewrites '?' type markers as System.Nullable(Of ...). '?' followed by '.' or '[' is skipped,
	/// and '?(' is converted only in declaration contexts. Inside angle brackets, '?' is left
	/// unchanged.
	/// </summary>
	private static void ConvertNullableTypes(ref string line)
	{
		int index = -1;
		while ((index = _g3115._g3164(line, '?', index + 1)) > -1)
		{
			if (App.Copyright_LorriVik_g46)
			{
				return;
			}
	
			if (index + 1 < line.Length)
			{
				// A '?' followed by member access or element access is not a nullable type.
				char nextChar = _g3115._g3180(line, index + 1);
				if (nextChar == '.' || nextChar == '[')
				{
					continue;
				}
	
				if (nextChar == '(')
				{
					bool skipMergeOpCheck = false;
					int parenIndex = line.IndexOf('(', index + 1);
					int closingParenPos = BracketMatching._g343(line, parenIndex);
					if (closingParenPos > -1)
					{
						// After "?(...)", the g3234 word or a preceding new or g3234 word lets the
						// check go on. A preceding declaration word removes the '?' and ends the
						// method. Any other '?(' is skipped.
						if (closingParenPos + 1 < line.Length && _g3115._g3143(line, closingParenPos + 1, _g3229._g3234, true, true))
						{
							skipMergeOpCheck = true;
						}
						else
						{
							string variableBefore = CodeWords._g2084(line, index - 1);
							if (variableBefore.Length > 0)
							{
								int variableBeforeIndex = _g825._g838(line, variableBefore, index);
								string leftSide = CodeWords._g2084(line, variableBeforeIndex - 1);
								if (leftSide.Length > 0)
								{
									if (leftSide.Equals("new", StringComparison.OrdinalIgnoreCase) || leftSide == _g3229._g3234)
									{
										skipMergeOpCheck = true;
									}
									else if (leftSide == _g3229._g3249 || leftSide == _g3229._g375 || leftSide == _g3229._g3329 || leftSide == _g3229._g3328 || leftSide == _g3229._g154 || leftSide == _g3229._g3292 || leftSide == _g3229._g3339 || leftSide == _g3229.Copyright_LorriVik_g3331)
									{
										line = line.Remove(index, 1);
										return;
									}
								}
							}
						}
					}
	
					if (!skipMergeOpCheck)
					{
						continue;
					}
				}
			}
	
			if (!BracketMatching._g334(line, index, _g313.Angle))
			{
				bool nullableConversionDone = false;
				if (index + 1 < line.Length)
				{
					int checkIndex = index + 1;
					char firstChar = _g3115._g3180(line, index + 1);
					if (firstChar == '(')
					{
						int parenPosition = line.IndexOf('(', index);
						int parenClosePos = BracketMatching._g323(line, parenPosition);
						if (parenClosePos > -1 && parenClosePos + 1 < line.Length)
						{
							checkIndex = parenClosePos + 1;
						}
					}
					else if (firstChar == '=')
					{
						// A declaration such as "W x? = value" becomes "W x As System.Nullable(Of
						// T) = value", with T taken by _g2770._g143 from the value. If no type is
						// found, the '?' stays.
						string variableBefore = CodeWords._g2084(line, index - 1);
						if (variableBefore.Length > 0)
						{
							int variableBeforeIndex = _g825._g838(line, variableBefore, index);
							string declareStatement = line.Substring(0, variableBeforeIndex).Trim();
							if (declareStatement == _g3229._g3249 || declareStatement == _g3229._g375)
							{
								int statementIndex = line.IndexOf('=', index + 1);
								string dataType;
								string leftOfStatement;
								string remainder;
								if (!_g2770._g143(line.Substring(statementIndex + 1).Trim(), out dataType, out leftOfStatement, out remainder, false, false))
								{
									continue;
								}
								line = line.Insert(index + 1, " As System.Nullable(Of " + dataType + ')');
								line = line.Remove(index, 1);
								continue;
							}
						}
					}
	
					// "x? <g3234> T" becomes "x <g3234> System.Nullable(Of T)", with the '?'
					// removed from the name.
					if (_g3115._g3143(line, checkIndex, _g3229._g3234, true, true))
					{
						int andIndex = _g3115._g3164(line, _g3229._g3234, checkIndex, true);
						string variable = OperandScanner._g2550(line, andIndex + _g3229._g3234.Length, _g2488.None);
						int variableIndex = _g825._g835(line, variable, andIndex + _g3229._g3234.Length);
						line = _g825._g827(line, variableIndex, variable.Length, "System.Nullable(Of " + variable + ')');
						line = line.Remove(index, 1);
						continue;
					}
				}
	
				if (!nullableConversionDone)
				{
					// "Name(...)?" is wrapped whole, and "T?" becomes "System.Nullable(Of T)".
					// Both insertions are made right to left so the earlier index stays valid.
					if (_g3115._g3182(line, index - 1) == ')')
					{
						int rightParenIndex = line.LastIndexOf(')', index - 1);
						int leftParenIndex = BracketMatching._g328(line, rightParenIndex);
						if (leftParenIndex > -1)
						{
							string variableBeforeStatement = CodeWords._g2084(line, leftParenIndex - 1);
							if (variableBeforeStatement.Length > 0)
							{
								int variableBeforeIndex = _g825._g838(line, variableBeforeStatement, leftParenIndex);
								line = line.Remove(index, 1);
								line = line.Insert(index, ")");
								line = line.Insert(variableBeforeIndex, "System.Nullable(Of ");
							}
						}
					}
					else
					{
						string variableBefore = CodeWords._g2084(line, index - 1);
						if (variableBefore.Length > 0)
						{
							int variableBeforeIndex = _g825._g838(line, variableBefore, index);
							line = line.Remove(index, 1);
							line = line.Insert(index, ")");
							line = line.Insert(variableBeforeIndex, "System.Nullable(Of ");
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// Finds each string literal on the line. A literal whose closing quote is on a later entry is
	/// completed by appending those entries, separated by MultilineLineJoin and marked "ignore",
	/// and then tagged at both ends. missingStringLiteralClose is set when no entry closes it.
	/// </summary>
	private static void JoinMultilineStringLiterals(ref string line, List<string> lines, int lineIndex, out bool stringConverted, out bool missingStringLiteralClose)
	{
		stringConverted = false;
		missingStringLiteralClose = false;
		if (line.IndexOf('"') == -1)
		{
			return;
		}

		try
		{
			// Moves past the last consumed entry, so a second open literal on the joined text
			// continues from where the first stopped.
			int nextLine = lineIndex + 1;
			int endRange = -1;
			int startIndex;

			while ((startIndex = _g3115._g3164(line, "\"", endRange + 1, true)) > -1)
			{
				if (App.Copyright_LorriVik_g46)
				{
					return;
				}

				bool stringInterpolation = startIndex > 0 && line[startIndex - 1] == '$';
				if (stringInterpolation)
				{
					endRange = FindInterpolatedStringEnd(ref line, startIndex);
				}
				else
				{
					endRange = _g3115.Copyright_LorriVik_g3176(line, startIndex);
				}

				// A result not past startIndex means the closing quote is not on this line.
				if (endRange <= startIndex) // if no end quote found on same line
				{
					// Added a unique word, so later when doing string concatenation we will know which end quotes are the result of multi-line string literals and hence should be removed.
					line = line.Insert(startIndex + 1, MultilineOpenTag);
					for (int i = nextLine; i < lines.Count; i++)
					{
						string thisLine = lines[i].TrimEnd('\r');
						line = line + MultilineLineJoin + thisLine;
						stringConverted = true;
						lines[i] = "ignore";

						if (thisLine.Length > 0)
						{
							if (stringInterpolation)
							{
								endRange = FindInterpolatedStringEnd(ref line, startIndex);
							}
							else
							{
								endRange = _g3115.Copyright_LorriVik_g3176(line, startIndex);
							}

							// The search for the closing quote runs only after a non-empty entry
							// is appended.
							if (endRange > -1)
							{
								nextLine = i + 1;
								break;
							}
						}
					}

					if (endRange == -1)
					{
						missingStringLiteralClose = true;
						return;
					}

					// The close tag goes before the closing quote; endRange then moves to that
					// quote's new position.
					line = line.Insert(endRange, MultilineCloseTag);
					endRange += MultilineCloseTag.Length;

					// Remove empty string concatenations.
					int concatStringIndex = -1;
					// Empty-string concatenations are removed. endRange is reduced by the six
					// characters each removal takes away.
					while ((concatStringIndex = _g3115._g3164(line, "+ \"\" +", concatStringIndex + 1, true)) > -1)
					{
						if (App.Copyright_LorriVik_g46)
						{
							return;
						}

						line = _g825._g827(line, concatStringIndex, "+ \"\" +".Length, "+");
						endRange -= "+ \"\" +".Length - "+".Length;
					}

					// Remove empty string concatenations.
					concatStringIndex = -1;
					while ((concatStringIndex = _g3115._g3164(line, "& \"\" &", concatStringIndex + 1, true)) > -1)
					{
						if (App.Copyright_LorriVik_g46)
						{
							return;
						}

						line = _g825._g827(line, concatStringIndex, "& \"\" &".Length, "&");
						endRange -= "& \"\" &".Length - "&".Length;
					}

					// Mark the doubled quotes inside the joined literal.
					int nextQuote = startIndex;
					// Doubled quotes between the literal's start and end are replaced by
					// MultilineDoubleQuote; endRange grows by the tag length minus 2 for each.
					while (nextQuote + 2 < line.Length && (nextQuote = _g825._g835(line, "\"\"", nextQuote + 2)) > -1)
					{
						if (App.Copyright_LorriVik_g46)
						{
							return;
						}

						if (nextQuote + 1 >= endRange)
						{
							break;
						}

						line = _g825._g827(line, nextQuote, 2, MultilineDoubleQuote);
						endRange += MultilineDoubleQuote.Length - 2;
					}
				}
			}
		}
		finally
		{
			// Interpolation holes replaced during the search are put back, and the shared table
			// and counter are reset on every exit, including early returns.
			foreach (string key in interpolationExpressions.Keys)
			{
				line = line.Replace(key, interpolationExpressions[key]);
			}

			interpolationCount = 0;
			interpolationExpressions.Clear();
		}
	}
	/// <summary>
	/// Returns the index of the closing quote of the interpolated string that starts at startIndex,
	/// or -1. A hole that contains a quote is replaced in the line by a unique key and recorded in
	/// interpolationExpressions, so its quotes are not taken for the end.
	/// </summary>
	private static int FindInterpolatedStringEnd(ref string line, int startIndex)
	{
		// Finds the actual end quote of an interpolated string when expressions are included in the string e.g. $"{1 + 2}"
		int currentEndQuote = startIndex;
		while ((currentEndQuote = line.IndexOf('"', currentEndQuote + 1)) > -1)
		{
			int openingCurlyBrace = line.LastIndexOf('{', currentEndQuote);
			// a "" inside a hole (read as below) is the hole's empty string, not a doubled quote
			bool inHole = openingCurlyBrace > startIndex && line[openingCurlyBrace - 1] != '{' && BracketMatching._g323(line, openingCurlyBrace) > currentEndQuote;
			// A doubled quote outside a hole is an escaped quote, and both characters are skipped.
			if (!inHole && currentEndQuote < line.Length - 1 && line[currentEndQuote + 1] == '"')
			{
				// Doubled quote, so skip.
				currentEndQuote++;
			}
			else
			{
				if (openingCurlyBrace > startIndex)
				{
					if (line[openingCurlyBrace - 1] == '{')
					{
						// Double open curly is an escape.
						return currentEndQuote;
					}
					else // This is likely an expression.
					{
						int closingCurlyBrace = BracketMatching._g323(line, openingCurlyBrace);
						if ((closingCurlyBrace > -1) && (closingCurlyBrace > currentEndQuote))
						{
							// The quote is inside the expression, so the expression is replaced by a placeholder.
							interpolationCount++;
							// For $"{f("a")}x", the hole at 2 to 9 (length 8) becomes the
							// 17-character key. The search resumes at 2 + 17 - 1 = 18, and the
							// next quote, at 20, is returned.
							string replacementKeyword = InterpolationTag + interpolationCount.ToString() + InterpolationTag;
							int len = 1 + closingCurlyBrace - openingCurlyBrace;
							interpolationExpressions.Add(replacementKeyword, line.Substring(openingCurlyBrace, len));
							line = _g825._g827(line, openingCurlyBrace, len, replacementKeyword);
							currentEndQuote = openingCurlyBrace + replacementKeyword.Length - 1;
						}
						else
						{
							return currentEndQuote;
						}
					}
				}
				else
				{
					return currentEndQuote;
				}
			}
		}
		return -1;
	}
	/// <summary>
	/// Rewrites '?.', '?(' and '?[' into a call to the placeholder function named below. Its
	/// arguments are the operand compared with null (using the _g3229 g3301 word), null, and the
	/// whole access chain without the '?'. A '?' with nothing before it stops the scan.
	/// </summary>
	private static void ConvertNullConditionalOperators(ref string line, out bool isExpressionBodyMethod)
	{
		isExpressionBodyMethod = false;
		int index = -1;
		while ((index = _g3115._g3164(line, '?', index + 1)) > -1)
		{
			if (App.Copyright_LorriVik_g46)
			{
				return;
			}
	
			if (index + 1 > (line.Length - 1))
			{
				break;
			}
	
			if (line[index + 1] == '.' || line[index + 1] == '(' || line[index + 1] == '[')
			{
				int rightIndex = FindMemberAccessEnd(line, index);
				if (rightIndex > -1)
				{
					string leftOfIf = OperandScanner._g2549(line, index, _g2488.None);
					if (leftOfIf.Length == 0)
					{
						break;
					}
					int leftIndex = _g825._g838(line, leftOfIf, index);
					line = line.Remove(index, 1);

					// Subtract 1 from the position of rightIndex to account for removing "?"
					rightIndex -= 1;
					// For "x = a?.b", the '?' is removed, rightIndex points at "b", and the range
					// from "a" to "b" is the chain, so the line becomes the placeholder call on (a
					// ... null, null, a.b).
					int len = 1 + rightIndex - leftIndex;
					string rightOfIf = line.Substring(leftIndex, len);
					line = _g825._g827(line, leftIndex, len, "PrineFenNullPropagationOperator(" + leftOfIf + ' ' + _g3229.Copyright_LorriVik_g3301 + " null" + ", null, " + rightOfIf + ')');
				}
			}
		}
	}
	/// <summary>
	/// Returns the index of the last character of the access chain that starts after the '?'. It
	/// follows member names, "(Of ...)" type arguments, argument lists and chained '?', and falls
	/// back to lastGoodSpot, the end of the last complete part.
	/// </summary>
	private static int FindMemberAccessEnd(string line, int questionIndex)
	{
		int indexToReturn = questionIndex;
		int lastGoodSpot = questionIndex;
		char currentChar = _g3115._g3180(line, questionIndex + 1);
		while (true)
		{
			if (App.Copyright_LorriVik_g46)
			{
				return indexToReturn;
			}
	
			if (currentChar == '.')
			{
				int dotIndex = line.IndexOf(currentChar, indexToReturn + 1);
				string memberName = CodeWords._g2087(line, dotIndex + 1);
				if (memberName.Length == 0)
				{
					return lastGoodSpot;
				}

				// Points at the last character of the member name, since dotIndex is the position
				// just before it.
				indexToReturn = (dotIndex + memberName.Length);
				if (indexToReturn == (line.Length - 1))
				{
					return indexToReturn;
				}

				lastGoodSpot = indexToReturn;
				currentChar = _g3115._g3180(line, indexToReturn + 1);
				if (currentChar == '(' && _g3115._g3143(line, indexToReturn + 1, "(Of ", true, true))
				{
					int endGenerics = line.IndexOf(currentChar, indexToReturn + 1);
					int parenCloseIndex = BracketMatching._g323(line, endGenerics);
					if (parenCloseIndex == -1)
					{
						return indexToReturn;
					}

					indexToReturn = parenCloseIndex;
					if (indexToReturn == (line.Length - 1))
					{
						return indexToReturn;
					}

					lastGoodSpot = parenCloseIndex;
					currentChar = _g3115._g3180(line, parenCloseIndex + 1);
				}
	
				if (currentChar == '(')
				{
					int argsIndex = line.IndexOf(currentChar, indexToReturn + 1);
					int argsClosingParen = BracketMatching._g323(line, argsIndex);
					if (argsClosingParen == -1)
					{
						return indexToReturn;
					}

					indexToReturn = argsClosingParen;
					if (indexToReturn == (line.Length - 1))
					{
						return indexToReturn;
					}

					lastGoodSpot = argsClosingParen;
					currentChar = _g3115._g3180(line, argsClosingParen + 1);
				}
			}
			else if (currentChar == '(')
			{
				int argsIndex = line.IndexOf(currentChar, indexToReturn + 1);
				int argsClosingParen = BracketMatching._g323(line, argsIndex);
				if (argsClosingParen == -1)
				{
					return indexToReturn;
				}

				indexToReturn = argsClosingParen;
				if (indexToReturn == (line.Length - 1))
				{
					return indexToReturn;
				}

				lastGoodSpot = argsClosingParen;
				currentChar = _g3115._g3180(line, argsClosingParen + 1);
			}
			else if (currentChar == '?')
			{
				indexToReturn = line.IndexOf(currentChar, indexToReturn + 1);
				if (indexToReturn == (line.Length - 1))
				{
					return indexToReturn;
				}

				lastGoodSpot = indexToReturn;
				currentChar = _g3115._g3180(line, indexToReturn + 1);
			}
			else
			{
				break;
			}
		}

		return lastGoodSpot;
	}
	/// <summary>
	/// Only the first cref value is rewritten.
	/// </summary>
	private static void ConvertDocumentationComment(ref string line)
	{
		// Converts the comment marker and the generic syntax within the cref attribute.
		line = _g3115._g3158(line, "'''", "///", false, true);
		int crefIndex = _g825._g835(line, "cref=\"");
		if (crefIndex > -1)
		{
			int startIndex = line.IndexOf('"', crefIndex);
			int endIndex = _g3115.Copyright_LorriVik_g3176(line, startIndex);
			if (endIndex > -1)
			{
				bool changes = false;
				string attributeValue = line.Substring(startIndex + 1, endIndex - startIndex - 1);
				string modifiedAttributeValue = attributeValue;
				int modifiedIndex = -1;
				while ((modifiedIndex = _g825._g835(modifiedAttributeValue, "(Of ", modifiedIndex + 1)) > -1)
				{
					if (App.Copyright_LorriVik_g46)
					{
						return;
					}

					// The closing ')' is replaced before "(Of " is shortened to '{', because
					// shortening first would move the closing index. For "A(Of B(Of C))", the
					// first pass gives "A{B(Of C)}" and the next gives "A{B{C}}".
					int closingParenIndex = BracketMatching._g323(modifiedAttributeValue, modifiedIndex);
					if (closingParenIndex > -1)
					{
						modifiedAttributeValue = _g825._g828(modifiedAttributeValue, closingParenIndex, '}');
						modifiedAttributeValue = _g825._g827(modifiedAttributeValue, modifiedIndex, "(Of ".Length, '{');
						changes = true;
					}
				}
				if (changes == true)
				{
					line = _g825._g827(line, startIndex + 1, attributeValue.Length, modifiedAttributeValue);
				}
			}
		}
	}
	/// <summary>
	/// Decides whether a line without an explicit underscore continues on the next entry. It checks
	/// the last character, then trailing operator keywords that are not member names after '.', and
	/// then the next code entry. When that entry is reached through skipped entries, those are set
	/// to "ignore".
	/// </summary>
	private static bool ContinuesOnNextLine(string line, List<string> lines, int lineIndex, ref bool isQueryContinuation, ref bool isAttributeContinuation)
	{
		if (line.Length == 0)
		{
			return false;
		}

		char currentChar = line[line.Length - 1];
		switch (currentChar)
		{
			// An underscore preceded by a space is an explicit continuation, which is handled
			// before this check, so it returns false here.
			case '_':
				int underscoreIndex = line.LastIndexOf('_');
				if (underscoreIndex > 0 && line[underscoreIndex - 1] == ' ')
				{
					return false; // it's the VB line continuation symbol
				}
	
				break;
			case ',':
			case '.':
				if (_g3115.Copyright_LorriVik_g3151(line.Trim(), "."))
				{
					return true;
				}
				return false;
			case '(':
			case '{':
				return true;
	
			case '+':
				return true;
	
			case '&':
				// '&' continues only as an operator, after whitespace or a quote; "x&" is a type
				// character.
				if (line.Length < 2 || char.IsWhiteSpace(line[line.Length - 2]) || line[line.Length - 2] == '"')
				{
					return true;
				}
	
				break;
			case '*':
			case '-':
			case '/':
			case '<':
			case '\\':
			case '^':
				return true;
			case '=':
				return true;
			case '%':
				if (line.Length < 2 || char.IsWhiteSpace(line[line.Length - 2]))
				{
					return true;
				}
	
				break;
			case '>':
				// A line starting with '<' that ends with '>' is an attribute continued on the
				// next line, except for Assembly: and Module: attributes.
				if (_g3115._g3143(line, 0, '<', true))
				{
					if (_g3115._g3164(line, "Assembly:", 0, false) == -1 && _g3115._g3164(line, "Module:", 0, false) == -1)
					{
						isAttributeContinuation = true;
						return true; // attribute split across multiple lines
					}
				}
				else if (line.Length - 2 > -1)
				{
					char c = _g3115._g3182(line, (line.Length - 2));
					// A '>' after '/' or '%' closes a tag or an embedded expression, so those
					// lines are not treated as continued.
					if (c != '/' && c != '%')
					{
						int openIndex = BracketMatching._g328(line, line.Length - 1);
						if (openIndex == -1)
						{
							return true; // generic parameters split across multiple lines
						}
	
						if (openIndex == line.Length - 2)
						{
							// Empty generic list
							return true;
						}
	
						char nextChar = _g3115._g3180(line, openIndex + 1);
						switch (nextChar)
						{
							case '%':
							case '/':
								break;
							default:
								// A generic list whose '<' comes after '.' or '=' is XML, not a
								// type argument list.
								char previousChar = _g3115._g3182(line, openIndex - 1);
								switch (previousChar)
								{
									case '.':
									case '=':
										break;
									default:
										return true;
								}
								break;
						}
					}
				}
	
				break;
		}
	
		// A line ending in Or, OrElse, And, AndAlso, Xor, Is, IsNot, In, Of, Mod or Like
		// continues, unless that word is a member name after '.'.
		if ((_g3115._g3144(line, (line.Length - 1), _g3229.Copyright_LorriVik_g3321, false, true) && !_g3115._g3144(line, (line.Length - 1), ".or", false, false)) || (_g3115._g3144(line, (line.Length - 1), _g3229._g3322, false, true) && !_g3115._g3144(line, (line.Length - 1), ".orelse", false, false)) || (_g3115._g3144(line, (line.Length - 1), _g3229._g3232, false, true) && !_g3115._g3144(line, (line.Length - 1), ".and", false, false)) || (_g3115._g3144(line, (line.Length - 1), _g3229._g3233, false, true) && !_g3115._g3144(line, (line.Length - 1), ".andalso", false, false)) || (_g3115._g3144(line, (line.Length - 1), _g3229._g3355, false, true) && !_g3115._g3144(line, (line.Length - 1), ".xor", false, false)) || (_g3115._g3144(line, (line.Length - 1), _g3229.Copyright_LorriVik_g3301, false, true) && !_g3115._g3144(line, (line.Length - 1), ".is", false, false)) || (_g3115._g3144(line, (line.Length - 1), _g3229._g3302, false, true) && !_g3115._g3144(line, (line.Length - 1), ".isnot", false, false)) || (_g3115._g3144(line, (line.Length - 1), _g3229._g3298, false, true) && !_g3115._g3144(line, (line.Length - 1), ".in", false, false)) || (_g3115._g3144(line, (line.Length - 1), "Of", false, true) && !_g3115._g3144(line, (line.Length - 1), ".of", false, false)) || (_g3115._g3144(line, (line.Length - 1), "Mod", false, true) && !_g3115._g3144(line, (line.Length - 1), ".mod", false, false)) || (_g3115._g3144(line, (line.Length - 1), "Like", false, true) && !_g3115._g3144(line, (line.Length - 1), ".like", false, false)))
		{
			return true;
		}
	
		if (lineIndex + 1 < lines.Count)
		{
			int nextNonAttribute = OperandScanner._g2539(lines, lineIndex + 1);
			if (nextNonAttribute > -1)
			{
				bool addLine = false;
				// A line starting with the g3291 word continues when the next code entry is, or
				// starts with, the g3298 word.
				if (_g3115._g3143(line, 0, _g3229.Copyright_LorriVik_g3291, true, true))
				{
					if (lines[nextNonAttribute].Trim() == _g3229._g3298 || _g3115._g3143(lines[nextNonAttribute], 0, _g3229._g3298 + " ", true, false))
					{
						addLine = true;
					}
				}
	
				if (!addLine)
				{
					// Add if the next line starts with ')' or '>' or '{' or '}'
					char nextChar = lines[nextNonAttribute].TrimStart()[0];
					switch (nextChar)
					{
						case ')':
						case '>':
						case '{':
						case '}':
							addLine = true;
							break;
					}
				}
	
				int fromIndex = _g3115.Copyright_LorriVik_g3166(line, "from", 0, false); // a query's, not a collection initializer's ("New List(Of String) From {...}")
				// Query continuation. The line must contain a query start or "aggregate", not at
				// its beginning, and must not end with g3344. It continues when its last word is a
				// clause keyword, other than the listed terminators, or when the next entry starts
				// with one.
				if (!addLine && ((fromIndex > -1 && _g4309.IsQueryStart(line, fromIndex) && !_g3115._g3143(line, 0, "from", true, false)) || (_g3115.Copyright_LorriVik_g3166(line, "aggregate", 0, false) > -1 && !_g3115._g3143(line, 0, "aggregate", true, false))))
				{
					if (_g3115._g3144(line, (line.Length - 1), _g3229._g3344, false, true))
					{
						return false;
					}
	
					string previousWord = CodeWords._g2084(line, -1);
					bool queryKeywordFound = previousWord.Length > 0 && _g2099._g2119(previousWord);
					string firstWord = CodeWords._g2087(lines[nextNonAttribute], 0);
					if (queryKeywordFound && previousWord != "Distinct" && previousWord != "Ascending" && previousWord != "Descending" && previousWord != "Count" && previousWord != "Order" && previousWord != "Sum" && previousWord != "Average" && previousWord != "Max" && previousWord != "Min" && (previousWord != "Group" || (firstWord.Length > 0 && _g2099._g2119(firstWord))))
					{
						addLine = true;
						isQueryContinuation = true;
					}
					else if (firstWord.Length > 0 && _g2099._g2119(firstWord))
					{
						// A next entry starting with "Select Case" is a statement, not a query
						// clause. The g3350 keyword counts only after Take or Skip.
						if (firstWord != "Select" || !_g3115._g3143(lines[nextNonAttribute], 0, "Select Case", true, false))
						{
							if (firstWord != _g3229._g3350 || previousWord == "Take" || previousWord == "Skip")
							{
								// Add the line if the next line starts with a query keyword.
								addLine = true;
								isQueryContinuation = true;
							}
						}
					}
				}
	
				if (addLine)
				{
					// Join all the attributes to this single line.
					if (nextNonAttribute > (lineIndex + 1))
					{
						for (int i = lineIndex + 1; i < nextNonAttribute; i++)
						{
							lines[i] = "ignore";
						}
					}
					return true;
				}
			}
		}
		return false;
	}
	/// <summary>
	/// Fixes the casing of a few multi-word phrases, then replaces every match of each
	/// _g2099._g2130 word with its stored form. Replacing text of the same length keeps later
	/// indices valid. Bracketed words and words right after '!' keep their casing.
	/// </summary>
	private static void FixKeywordCasing(ref string line)
	{
		line = _g3115._g3160(line, "redim preserve", "ReDim Preserve", true, false);
		line = _g3115._g3160(line, "custom event", "Custom Event", true, false);
		line = _g3115._g3160(line, "do until", "Do Until", true, false);
		line = _g3115._g3160(line, "loop until", "Loop Until", true, false);
		line = _g3115._g3160(line, "iterator function", "Iterator Function", true, false);
		line = _g3115._g3160(line, "iterator property", "Iterator Property", true, false);

		bool escapedIdentifierOpen = line.IndexOf('[') > -1;
		bool escapedClosingIdentifier = line.IndexOf('!') > -1;

		foreach (string value in _g2099._g2130)
		{
			int index = -1;
			while ((index = _g3115.Copyright_LorriVik_g3166(line, value, index + 1, false)) > -1)
			{
				if (escapedIdentifierOpen)
				{
					if (index > 0 && line[index - 1] == '[')
					{
						continue; // Escaped keyword, so don't change its casing.
					}
	
					if ((index + value.Length < line.Length) && line[index + value.Length] == ']')
					{
						continue; // Escaped keyword, so don't change its casing.
					}
				}
	
				if (escapedClosingIdentifier)
				{
					if (index > 0 && line[index - 1] == '!')
					{
						continue; // Dictionary member access, so don't change its casing.
					}
				}
	
				line = _g825._g827(line, index, value.Length, value);
			}
		}
	}
	/// <summary>
	/// Rewrites "a ^ b" as "System.Math.Pow(a, b)". Operands come from OperandScanner with unary
	/// operators included, and are transformed by _g2560. A '^' in an operator declaration is
	/// skipped, and a missing operand leaves the '^' in place.
	/// </summary>
	internal static void ConvertExponentiation(ref string line)
	{
		int index = -1;
		while (line.Length > index + 1 && (index = _g3115._g3164(line, "^", index + 1, true)) > -1)
		{
			if (App.Copyright_LorriVik_g46)
			{
				return;
			}
	
			if (!CodeWords._g2083(line, index - 1).Equals(_g3229._g3319, StringComparison.OrdinalIgnoreCase)) // not an operator overload
			{
				string leftPart = OperandScanner._g2549(line, index, _g2488.UnaryOps);
				if (leftPart.Trim().Length != 0)
				{
					// A remaining "^=" is expanded to "= left ^ right" before the operands are
					// read.
					if ((index + 1 < line.Length) && (line[index + 1] == '='))
					{
						line = line.Substring(0, index).TrimEnd() + " = " + leftPart.Trim() + " ^ " + line.Substring(index + "^=".Length).TrimStart();
					}
	
					string rightPart = OperandScanner._g2550(line, index + "^".Length - 1, _g2488.UnaryOps);
					if (rightPart.Trim().Length != 0)
					{
						int firstIndex = _g825._g838(line, leftPart, index);
						int lastIndex = _g825._g835(line, rightPart, index) + rightPart.Length;
						string newLeftPart = OperandScanner._g2560(leftPart.Trim());
						string newRightPart = OperandScanner._g2560(rightPart.Trim());
						line = _g825._g827(line, firstIndex, lastIndex - firstIndex, "System.Math.Pow(" + newLeftPart + ", " + newRightPart + ")");
					}
				}
			}
		}
	}
	/// <summary>
	/// Replaces " Mod " with " % ". Operands that OperandScanner.g2561 flags are parenthesized
	/// first, so the new operator binds the same way. The right operand is wrapped first because it
	/// lies after index; wrapping the left one shifts " Mod ", so its index is searched again.
	/// </summary>
	internal static void ConvertModOperator(ref string line)
	{
		int index = -1;
		while ((index = _g3115.Copyright_LorriVik_g3166(line, " Mod ", index + 1, true)) > -1)
		{
			if (App.Copyright_LorriVik_g46)
			{
				return;
			}
	
			string rightOperand = OperandScanner._g2550(line, index + " Mod ".Length - 1, _g2488.VBIntegerDivisionOrHigher);
			if (rightOperand.Length > 0 && OperandScanner.Copyright_LorriVik_g2561(rightOperand))
			{
				int rightOperandIndex = _g825._g835(line, rightOperand, index);
				line = _g825._g827(line, rightOperandIndex, rightOperand.Length, '(' + rightOperand + ')');
			}
	
			string leftOperand = OperandScanner._g2549(line, index, _g2488.VBIntegerDivisionOrHigher);
			if (leftOperand.Length > 0 && OperandScanner.Copyright_LorriVik_g2561(leftOperand))
			{
				int leftOperandIndex = _g825._g838(line, leftOperand, index);
				line = _g825._g827(line, leftOperandIndex, leftOperand.Length, '(' + leftOperand + ')');
				index = _g3115.Copyright_LorriVik_g3166(line, " Mod ", leftOperandIndex + leftOperand.Length, true);
			}
	
			line = _g825._g827(line, index, " Mod ".Length, " % ");
			_g3115._g3167(ref line);
		}
	}
	/// <summary>
	/// Parenthesizes flagged operands of '\' outside literals, using the same right-then-left order
	/// as ConvertModOperator. Scanning stops at an operator declaration and at a backslash in
	/// position 0.
	/// </summary>
	private static void ParenthesizeIntegerDivisionOperands(ref string line)
	{
		int index = -1;
		while ((index = line.IndexOf('\\', index + 1)) > 0)
		{
			if (App.Copyright_LorriVik_g46)
			{
				return;
			}
	
			if (CodeWords._g2083(line, index - 1) == _g3229._g3319)
			{
				break;
			}
	
			if (!_g3115.Copyright_LorriVik_g3171(line, index))
			{
				string rightOperand = OperandScanner._g2550(line, index, _g2488.MultiplicativeOrHigher);
				if (rightOperand.Length > 0 && OperandScanner.Copyright_LorriVik_g2561(rightOperand))
				{
					int rightOperandIndex = _g825._g835(line, rightOperand, index);
					line = _g825._g827(line, rightOperandIndex, rightOperand.Length, '(' + rightOperand + ')');
				}
	
				string leftOperand = OperandScanner._g2549(line, index, _g2488.MultiplicativeOrHigher);
				if (leftOperand.Length > 0 && OperandScanner.Copyright_LorriVik_g2561(leftOperand))
				{
					int leftOperandIndex = _g825._g838(line, leftOperand, index);
					line = _g825._g827(line, leftOperandIndex, leftOperand.Length, '(' + leftOperand + ')');
					index = line.IndexOf('\\', leftOperandIndex + leftOperand.Length);
				}
			}
		}
	}
	/// <summary>
	/// Replaces each VB keyword with its lowercase counterpart from KeywordReplacements; "Return
	/// Nothing" becomes "return null".
	/// </summary>
	private static void ReplaceKeywords(ref string line)
	{
		foreach (string key in KeywordReplacements.Keys)
		{
			line = _g3115._g3160(line, key, KeywordReplacements[key], true, true);
		}
	}
	/// <summary>
	/// Applies the same table in reverse, with the same flags, turning the replacements back into
	/// VB keywords.
	/// </summary>
	public static void RestoreKeywords(ref string line)
	{
		foreach (KeyValuePair<string, string> entry in KeywordReplacements)
		{
			line = _g3115._g3160(line, entry.Value, entry.Key, true, true);
		}
	}
	/// <summary>
	/// Pairs used by ReplaceKeywords and RestoreKeywords, VB keyword first; each value maps back to
	/// exactly one key.
	/// </summary>
	private static readonly IReadOnlyDictionary<string, string> KeywordReplacements = new Dictionary<string, string>
	{
		{ "Nothing", "null"},
		{"Me", "this"},
		{"MyBase", "base"},
		{"New", "new"},
		{"True", "true"},
		{"False", "false"},
		{"Return", "return"}
	};
}
