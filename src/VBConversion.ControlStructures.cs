internal static class VBConversion_ControlStructures
{
	public static void Replace_Compiler_Constants(ref string line)
	{
		line = General.Remove_String_Literal_Placeholders(line);

		// Only #Disable or #Enable lines followed by Warning are rewritten here; any other
		// #Disable or #Enable text reaches the replacements below and matches neither of them.
		if (Strings.Substring_Exists_At(line, 0, "#Disable", true, false) || Strings.Substring_Exists_At(line, 0, "#Enable", true, false))
		{
			if (Strings.Substring_Exists_At(line, 0, "#Disable Warning", true, false) || Strings.Substring_Exists_At(line, 0, "#Enable Warning", true, false))
			{
				int warning_start = StringUtils.IndexOf(line, "Warning") + "Warning".Length;
				if (warning_start < line.Length)
				{
					string warning_number_s = line.Substring(warning_start).Trim();
					// Items are trimmed, unquoted, stripped of BC and then rejoined with ", ". For
					// example, BC42024, "BC40000" becomes 42024, 40000. Empty items are kept, so
					// "BC1,,BC2" becomes "1, , 2".
					string[] warning_numbers = Strings.Split(warning_number_s, ',', false);
					string new_warning_numbers_s = "";
					for (int index = 0; index < warning_numbers.Length; index++)
					{
						if (index > 0)
							new_warning_numbers_s += ", ";

						string number_s = warning_numbers[index].Trim();
						if (number_s.Length > 0)
						{
							if (StringUtils.StartsWith(number_s, '"') && StringUtils.EndsWith(number_s, '"'))
								number_s = number_s.Substring(1, number_s.Length - 2).Trim();

							if (StringUtils.StartsWith(number_s, "BC"))
								new_warning_numbers_s += number_s.Substring("BC".Length);
							else
								new_warning_numbers_s += number_s;
						}
						else
							new_warning_numbers_s += number_s;
					}
					// The search for the trimmed list starts at warning_start, so any whitespace
					// before and after the list survives the replacement.
					int insert_position = StringUtils.IndexOf(line, warning_number_s, warning_start);
					line = StringUtils.Replace_At(line, insert_position, warning_number_s.Length, new_warning_numbers_s);
				}
			}

			line = Strings.Replace_Outside_Strings(line, "#Disable Warning", "#pragma warning disable", false, false);
			line = Strings.Replace_Outside_Strings(line, "#Enable Warning", "#pragma warning restore", false, false);
		}
		else
		{
			// "#Else If" is normalised first so that it takes the #ELSEIF branch; otherwise the
			// #Else replacement further down would turn it into "#else If".
			line = Strings.Replace_Outside_Strings(line, "#Else If", "#ElseIf", false, false);

			if (Strings.Substring_Exists_At(line, 0, "#IF", true, false))
			{
				line = Strings.Replace_Outside_Strings(line, "#If", "#if", false, false);

				// Only the first " Then" found by the search is removed, and only when it is not
				// at position 0.
				int space_position = Strings.IndexOfAny_Outside_Strings(line, " " + Constants.VBThenKeyword, -1, true);
				if (space_position > 0)
					line = line.Remove(space_position, (" " + Constants.VBThenKeyword).Length);

				// The _MyType handler runs only for #if, not for #elif.
				Handle_Simple_Conditional_Compilation_Cases(ref line);
				Compiler_Constant_Simple_Case_Handler(ref line);
				Compiler_Constant_Opposite_Simple_Case_Handler(ref line);

				// A remaining "<>" or "=" means the condition could not be reduced to a plain
				// symbol, so the note is recorded. Lines mentioning _MyType are exempt.
				if (!line.Contains("_MyType") && (line.Contains("<>") || line.IndexOf('=') > -1))
					ConversionNotesManager._g2198(ConversionProblem.CSharpCompilerConstantsCannotBeSetToExplicitValues);
			} else if (Strings.Substring_Exists_At(line, 0, "#ELSEIF", true, false))
			{
				line = Strings.Replace_Outside_Strings(line, "#ElseIf", "#elif", false, false);

				int space_position = Strings.IndexOfAny_Outside_Strings(line, " " + Constants.VBThenKeyword, -1, true);
				if (space_position > 0)
					line = line.Remove(space_position, (" " + Constants.VBThenKeyword).Length);

				Compiler_Constant_Simple_Case_Handler(ref line);
				Compiler_Constant_Opposite_Simple_Case_Handler(ref line);

				if (!line.Contains("_MyType") && (line.Contains("<>") || line.Contains("=")))
					ConversionNotesManager._g2198(ConversionProblem.CSharpCompilerConstantsCannotBeSetToExplicitValues);
			}
			else if (Strings.IndexOf_Outside_Strings(line, "#Const", 0, false) > -1)
			{
				// The line is trimmed so that trailing spaces do not stop the value endings from
				// matching. For example, "#Const DEBUG = TRUE" is cut to "#Const DEBUG" and
				// becomes "#define DEBUG".
				string trimmed_line = line.TrimEnd();
				if (Strings.Substring_Exists_Ending_At(trimmed_line, trimmed_line.Length - 1, "= TRUE", false, false) || Strings.Substring_Exists_Ending_At(trimmed_line, trimmed_line.Length - 1, "=TRUE", false, false) || Strings.Substring_Exists_Ending_At(trimmed_line, trimmed_line.Length - 1, "= \"TRUE\"", false, false) || Strings.Substring_Exists_Ending_At(trimmed_line, trimmed_line.Length - 1, "=\"TRUE\"", false, false))
				{
					Remove_Everything_After_Explicit_Value(ref line);
					line = Strings.Replace_Outside_Strings(line, "#Const", "#define", false, false);
				}
				else if (Strings.Substring_Exists_Ending_At(trimmed_line, trimmed_line.Length - 1, "= FALSE", false, false) 
					|| Strings.Substring_Exists_Ending_At(trimmed_line, trimmed_line.Length - 1, "=FALSE", false, false) || Strings.Substring_Exists_Ending_At(trimmed_line, trimmed_line.Length - 1, "= \"FALSE\"", false, false) || Strings.Substring_Exists_Ending_At(trimmed_line, trimmed_line.Length - 1, "=\"FALSE\"", false, false))
				{
					Remove_Everything_After_Explicit_Value(ref line);
					line = Strings.Replace_Outside_Strings(line, "#Const", "#undef", false, false);
				}
				else if (Strings.Substring_Exists_Ending_At(trimmed_line, trimmed_line.Length - 1, "= Nothing", false, true))
				{
					Remove_Everything_After_Explicit_Value(ref line);
					line = Strings.Replace_Outside_Strings(line, "#Const", "#undef", false, false);
				}
				else
				{
					// Any other value, such as "#Const LEVEL = 3", is still defined as "#define
					// LEVEL", and the note is recorded because the value is lost.
					Remove_Everything_After_Explicit_Value(ref line);
					line = Strings.Replace_Outside_Strings(line, "#Const", "#define", false, false);
					ConversionNotesManager._g2198(ConversionProblem.CSharpCompilerConstantsCannotBeSetToExplicitValues);
				}
			}
			else
			{
				// #ElseIf lines were handled above, so this #Else replacement only sees plain
				// #Else lines. Both "#End If" and "#EndIf" become "#endif".
				line = Strings.Replace_Outside_Strings(line, "#Else", "#else", false, false);
				line = Strings.Replace_Outside_Strings(line, "#End If", "#endif", false, false);
				line = Strings.Replace_Outside_Strings(line, "#EndIf", "#endif", false, false);

				if (Strings.IndexOf_Outside_Strings(line, "#Region", 0, false) > -1)
				{
					line = Strings.Replace_Outside_Strings(line, "#Region", "#region", false, false);
					// Quotes are stripped only on #Region lines, because C# region names are
					// written without them.
					line = Strings.Replace_Outside_Strings(line, "\"", "", true, false);
				}

				line = Strings.Replace_Outside_Strings(line, "#End Region", "#endregion", false, false);
			}
		}
	}

	/// <returns>True if this is a simple case.</returns>
	public static bool Handle_Simple_Conditional_Compilation_Cases(ref string line)
	{
		// Without a double quote the line cannot hold a quoted _MyType value, so the method exits
		// early.
		if (line.IndexOf('"') == -1)
			return false;

		// Both patterns need the exact spacing "#if _MyType = \"" or "#if _MyType <> \"". They are
		// checked after the caller has already lowercased "#If" to "#if".
		bool simple_case_1 = StringUtils.StartsWith(line.TrimStart(), "#if _MyType = \"");
		bool simple_case_2 = !simple_case_1  &&  StringUtils.StartsWith(line.TrimStart(), "#if _MyType <> \"");

		if (simple_case_1 | simple_case_2)
		{
			int pre_value_pos = line.IndexOf('"');
			// The value runs from the first quote up to its closing quote. For example, "#if
			// _MyType <> \"Console\"" becomes "#if !Console", and the = form becomes "#if
			// Console".
			int post_value_pos = Strings.Get_Closing_Quote_Position(line, pre_value_pos);
			string value = line.Substring(pre_value_pos + 1, post_value_pos - pre_value_pos - 1);
			int myType_position = StringUtils.IndexOf(line, "_MyType");
			if (simple_case_1)
				line = line.Substring(0, myType_position).TrimEnd() + " " + value;
			else if (simple_case_2)
				line = line.Substring(0, myType_position).TrimEnd() + " !" + value;
			// Anything after the closing quote is dropped, because the line is rebuilt from the
			// text before _MyType plus the value.
			return true;
		}
		else
			return false;
	}

	/// <summary>
	/// Reduces comparisons with True to a bare symbol. For example, "#if DEBUG &lt;&gt; False"
	/// first becomes "#if DEBUG = True" and then "#if DEBUG". The "&lt;&gt; False" forms, quoted or
	/// not, are turned into "= True" so that the removal step handles them as well.
	/// </summary>
	private static void Compiler_Constant_Simple_Case_Handler(ref string line)
	{
		if (line.IndexOf('<') > -1  &&  StringUtils.IndexOf(line, "False") > -1)
		{
			line = Strings.Replace_Outside_Strings(line, "<>False", "= True", true, true);
			line = Strings.Replace_Outside_Strings(line, "<> False", "= True", true, true);
			if (line.IndexOf('"') > -1)
			{
				line = Strings.Replace_Outside_Strings(line, "<>\"False\"", "= True", true, true);
				line = Strings.Replace_Outside_Strings(line, "<> \"False\"", "= True", true, true);
			}
		}

		// With no '=' left there is no "= True" form to remove.
		if (line.IndexOf('=') == -1)
			return;

		if (StringUtils.IndexOf(line, "True") > -1)
		{
			// The spaced forms are removed before the unspaced ones, so the space before the '='
			// goes away with the match.
			line = Strings.Replace_Outside_Strings(line, " = True", "", true, true); // In C# you cannot compare a compiler constant to a value (like True) only use it in an if statement.
			line = Strings.Replace_Outside_Strings(line, "= True", "", true, true);
			line = Strings.Replace_Outside_Strings(line, " =True", "", true, true);
			line = Strings.Replace_Outside_Strings(line, "=True", "", true, true);
			if (line.IndexOf('"') > -1)
			{
				line = Strings.Replace_Outside_Strings(line, " = \"True\"", "", true, true);
				line = Strings.Replace_Outside_Strings(line, "= \"True\"", "", true, true);
				line = Strings.Replace_Outside_Strings(line, " =\"True\"", "", true, true);
				line = Strings.Replace_Outside_Strings(line, "=\"True\"", "", true, true);
			}
		}
	}

	/// <summary>
	/// Reduces comparisons with False to a negated symbol. The "&lt;&gt; True" forms become "=
	/// False", and every "=False" spelling, quoted or not, is normalised to "= False". Each "=
	/// False" is then removed and "! " is inserted before the identifier that precedes it.
	/// </summary>
	private static void Compiler_Constant_Opposite_Simple_Case_Handler(ref string line)
	{
		if (line.IndexOf('<') > -1  &&  StringUtils.IndexOf(line, "True") > -1)
		{
			line = Strings.Replace_Outside_Strings(line, "<>True", "= False", true, true);
			line = Strings.Replace_Outside_Strings(line, "<> True", "= False", true, true);
			if (line.IndexOf('"') > -1)
			{
				line = Strings.Replace_Outside_Strings(line, "<>\"True\"", "= False", true, true);
				line = Strings.Replace_Outside_Strings(line, "<> \"True\"", "= False", true, true);
			}
		}

		if (line.IndexOf('=') == -1)
			return;

		if (StringUtils.IndexOf(line, "False") > -1)
		{
			line = Strings.Replace_Outside_Strings(line, "=False", "= False", true, true);
			if (line.IndexOf('"') > -1)
			{
				line = Strings.Replace_Outside_Strings(line, "=\"False\"", "= False", true, true);
				line = Strings.Replace_Outside_Strings(line, "= \"False\"", "= False", true, true);
			}

			int off = -1;
			// Trace of "#if DEBUG = False": off is the position of the '=', and the identifier
			// before it is DEBUG at 4. The text "= False" is removed first and "! " is inserted at
			// 4, giving "#if ! DEBUG ". Insertion comes after removal because it lands earlier in
			// the line, so off stays valid. When no identifier precedes the match, that "= False"
			// is left in place and the search moves past it.
			while ((off = Strings.IndexOf_Outside_Strings(line, "= False", off + 1, true)) > -1)
			{
				if (App.Abort_Conversion)
					return;

				string charAtOffset = Identifiers.Get_Identifier_Before(line, off - 1);
				if (charAtOffset.Length > 0)
				{
					int insert_location = StringUtils.LastIndexOf(line, charAtOffset, off);
					line = line.Remove(off, "= False".Length);
					line = line.Insert(insert_location, "! ");
				}
			}
		}

		// Removes the space left behind by a removed "= False".
		line = line.TrimEnd();
	}

	/// <summary>
	/// Cuts the line at the first '=' wherever it is and trims the end. A line without '=' is left
	/// unchanged.
	/// </summary>
	private static void Remove_Everything_After_Explicit_Value(ref string line)
	{
		int equal_position = line.IndexOf('=');
		if (equal_position > -1)
			line = line.Substring(0, equal_position).TrimEnd();
	}
}
