/*
 * Converts VB Select Case blocks either into a C# switch or, when the cases cannot be used as
 * labels, into an if/else-if chain. Convert_Select_Case runs on the Select line. It calls
 * Set_Up_If_Else_Selections_Handle_If_Multiple_Items to scan the block ahead and decide, then
 * rewrites the header or prepares a variable to compare against. It pushes a SelectCaseInfo onto
 * context._selectBlocks in both cases. Convert_Case_To_If builds conditions from a SelectCaseInfo,
 * while Convert_Case_To_Case_Label reads the top of a SelectCaseInfo stack to qualify labels. The
 * if path may insert a Dim line and reindent lines inside the shared list, which shifts the
 * indexes after line_number.
 */
using System.Collections.Generic;

internal static class VBConversion_SwitchStatements
{
	/// <summary>
	/// Returns true when _g2770._g143 parses the expression and its name maps through _g2833 to
	/// Double, Decimal or Date. For a name accepted by IsNullableQualifier that has parens, the
	/// text inside the parens is mapped instead. A true result forces the if/else form.
	/// </summary>
	private static bool Are_Single_Line_Select_Case_Conditions(string line)
	{
		string C_Language_Type, opening_paren, C_Language_rest;

		if (_g2770._g143(line, out C_Language_Type, out opening_paren, out C_Language_rest, false, false))
		{
			string def_check;
			if (opening_paren.Length > 0  &&  _g2770.IsNullableQualifier(C_Language_Type))
				def_check = BracketMatching._g320(opening_paren, 0);
			else
				def_check = C_Language_Type;

			VB_Keyword def_check_kw = _g2770._g2833(def_check);
			if (def_check_kw == VB_Keyword.Double || def_check_kw == VB_Keyword.Decimal || def_check_kw == VB_Keyword.Date)
				return true;
		}

		return false;
	}

	/// <summary>
	/// Scans the lines after line_number up to the matching End Select and makes three decisions.
	/// is_a_selection says whether an if chain is needed. has_duplicate_declarations reports
	/// whether any Dim name repeats. select_expression receives the text after Select Case, which
	/// may be wrapped in parens or in System.Convert.ToInt32.
	/// </summary>
	private static void Set_Up_If_Else_Selections_Handle_If_Multiple_Items(string switch_expression, List<string> lines, int line_number, out string select_expression, out bool is_a_selection, out bool has_duplicate_declarations)
	{
		is_a_selection = false;
		has_duplicate_declarations = false;
		int select_case_loc = Strings.IndexOf_Word_Outside_Strings(switch_expression, Constants.VBSelectCaseKeyword, 0, true);
		select_expression = switch_expression.Substring(select_case_loc + Constants.VBSelectCaseKeyword.Length).Trim();

		// A top-level comma makes the expression a tuple-like list, so it is wrapped in parens to
		// keep it a single expression.
		if (General.Contains_Comma_Outside_Blocks(select_expression))
			select_expression = "(" + select_expression + ")";

		string select_expression_no_parens;
		if (StringUtils.StartsWith(select_expression, '('))
			select_expression_no_parens = BracketMatching._g320(select_expression, 0);
		else
			select_expression_no_parens = select_expression;

		// This early return leaves the expression unconverted and skips the scan for duplicate Dim
		// names.
		if (Are_Single_Line_Select_Case_Conditions(select_expression_no_parens))
		{
			is_a_selection = true;
			return;
		}

		bool all_cases_are_integers = true;

		VB_Keyword select_expression_kw = _g2770.Copyright_LorriVik_g2841(select_expression_no_parens);

		bool is_string_or_Object = select_expression_kw == VB_Keyword.String || select_expression_kw == VB_Keyword.Object;

		List<string> declared_variables = null;

		// nesting_level starts at 1 for this block and rises with each nested Select. Only lines
		// at level 1 are examined as cases or Dims.
		int nesting_level = 1;
		int case_count = 0;

		for (int i = line_number + 1; i < lines.Count; i++)
		{
			string currentLine = lines[i].Trim();
			if (currentLine.Length == 0 || StringUtils.StartsWith(currentLine, CommentMarkers._g302))
				continue;

			if (Strings.Substring_Exists_At(currentLine, 0, Constants.VBEndSelectKeyword, false, true))
			{
				nesting_level--;
				if (nesting_level == 0)
				{
					// Switching on a String or Object with only integer cases uses an Int32
					// conversion. For example, Select Case obj with Case 1, 2 gives
					// "System.Convert.ToInt32(obj)". If End Select is never found, the loop ends
					// without applying this conversion.
					if (is_string_or_Object  &  all_cases_are_integers  &&  !is_a_selection)
						select_expression = "System.Convert.ToInt32(" + General.Remove_Surrounding_Parens_If_Present(select_expression) + ")";

					return;
				}
			}
			else if (Strings.Substring_Exists_At(currentLine, 0, "Select", false, true))
				nesting_level++;
			else if (nesting_level <= 1)
			{
				if (Strings.Substring_Exists_At(currentLine, 0, Constants.VBCaseKeyword, false, true))
				{
					// Case Else breaks the integer-only state only when it comes before any other
					// case, so a block holding nothing but Case Else never gets the Int32
					// conversion.
					if (Strings.Substring_Exists_At(currentLine, 0, Constants.VBCaseElseKeyword, false, true))
					{
						if (case_count == 0)
							all_cases_are_integers = false;
					}
					else
					{
						case_count++;
						// The operator and keyword converters run on a local copy; the list itself
						// is not changed here.
						VBConversion_Operators.Converter.Convert_Line(ref currentLine, true);
						VBConversion_Keywords.Converter.Convert_Line(ref currentLine, true);

						// A single "Case Is = 5" is reduced to "Case 5" so the value can be tested
						// as numeric.
						if (currentLine.IndexOf('=') > -1  &&  StringUtils.StartsWith(currentLine, Constants.VBCaseKeyword + " " + Constants.VBIsKeyword + " =") && currentLine.IndexOf(',') == -1)
						{
							currentLine = Strings.Replace_Outside_Strings(currentLine, " " + Constants.VBIsKeyword + " = ", " ", false, true);
							currentLine = Strings.Replace_Outside_Strings(currentLine, " " + Constants.VBIsKeyword + " =", " ", false, true);
						}

						if (!is_a_selection)
						{
							string possible_initial_call;
							// CommentMarkers._g308 adjusts currentLine before the conditions are
							// cut out. Its second output is not used.
							CommentMarkers._g308(ref currentLine, out possible_initial_call);
							int case_position = Strings.IndexOf_Word_Outside_Strings(currentLine, Constants.VBCaseKeyword, 0, true);
							string case_conditions_s = General.Remove_Surrounding_Parens_If_Present(currentLine.Substring(case_position + Constants.VBCaseKeyword.Length).Trim());
							foreach (string case_condition_item in Strings.Split(case_conditions_s, ',', true))
							{
								string case_condition = case_condition_item.Trim();
								if (NumericLiterals.IsNumeric(case_condition))
								{
									// A numeric literal keeps the integer-only state unless the
									// switch is on String or Object and the literal, without its
									// leading minus, fails the check made on it.
									if (is_string_or_Object && !Copyright_LorriVik_g2251.Copyright_LorriVik_g2256(case_condition.TrimStart('-')))
										all_cases_are_integers = false;
								}
								else
								{
									// A qualified name that _g2770._g143 accepts stays compatible
									// with a switch. Any other non-numeric condition, such as "1
									// To 5", marks the block as a selection and ends the loop over
									// this case's conditions.
									if (Identifiers.Is_Qualified_Name(case_condition))
									{
										string name, opening_paren, rest;
										if (!_g2770._g143(case_condition, out name, out opening_paren, out rest, false, false))
											continue;
									}

									is_a_selection = true;
									all_cases_are_integers = false;
									break;
								}
							}
						}
					}
				}
				else if (!has_duplicate_declarations && Strings.Substring_Exists_At(currentLine, 0, Constants.VBDimKeyword, false, true))
				{
					// The first identifier after Dim is recorded. A name declared again sets
					// has_duplicate_declarations, which matters because all sections of one C#
					// switch share a single scope. Once the flag is set, no further Dims are
					// checked.
					int dim_position = Strings.IndexOf_Outside_Strings(currentLine, Constants.VBDimKeyword, 0, true);
					string variable_name = Identifiers.Get_Identifier_At(currentLine, dim_position + Constants.VBDimKeyword.Length);
					if (declared_variables == null)
						declared_variables = new List<string>();

					if (declared_variables.Contains(variable_name))
						has_duplicate_declarations = true;
					else
						declared_variables.Add(variable_name);
				}
			}
		}
	}

	public static void Convert_Select_Case(ref string line, List<string> lines, int line_number, _g4383 context, ref bool is_switch, out bool is_a_selection)
	{
		// A bare "Select x" is rewritten to "Select Case x" so that the scan finds the keyword.
		if (!Strings.Substring_Exists_At(line, 0, Constants.VBSelectCaseKeyword, true, true))
			line = Strings.Replace_Outside_Strings(line, "Select", Constants.VBSelectCaseKeyword, false, true);

		string select_expression;
		bool has_duplicate_declarations;
		Set_Up_If_Else_Selections_Handle_If_Multiple_Items(line, lines, line_number, out select_expression, out is_a_selection, out has_duplicate_declarations);

		string select_variable = "";
		string indentation = "";
		string cast_type = "";
		string enum_type = "";
		bool enum_type_from_parens = false;

		if (is_a_selection)
		{
			// When the context's stack is non-empty, its top entry is inserted into the expression
			// through StatementConversion.InsertWithPrefix.
			if (context.Copyright_LorriVik_g4421.Count > 0)
				StatementConversion.InsertWithPrefix(ref select_expression, context.Copyright_LorriVik_g4421.Peek());

			string line_indentation = Strings.Get_Indentation(line);
			// An expression containing a call is stored once in a Dim inserted right after the
			// Select line, so it is not evaluated again in every else-if condition. The insertion
			// shifts every later index in lines by one.
			if (StringUtils.EndsWith(select_expression, "()") || VBConversion_Operators.Converter.Contains_Method_Call(select_expression))
			{
				string temp_variable = GeneratedCodeConstants._g3218;
				string declaration = line_indentation + Constants.VBDimKeyword + " " + temp_variable + " = " + select_expression;
				lines.Insert(line_number + 1, declaration);
				select_variable = temp_variable;
			}
			else
				select_variable = select_expression;

			indentation = Strings.Get_Indentation(line);
			// If the Case lines are indented deeper than the Select line, every line up to End
			// Select has that Case indentation replaced with the Select's. For example, with
			// Select at 4 spaces and Case at 8, each block line loses 4 spaces, so the if chain
			// sits at the Select's level.
			int end_select_index = BlockAnalyzer.FindBlockEnd(lines, line_number);
			int first_case_index;
			if (end_select_index > -1 && Copyright_LorriVik_g3671._g3697(lines, Constants.VBCaseKeyword + " ", Scope.Local, line_number + 1, false, true, out first_case_index, ""))
			{
				string case_indentation = Strings.Get_Indentation(lines[first_case_index]);
				if (case_indentation.Length > line_indentation.Length)
				{
					for (int j = line_number + 1; j < end_select_index; j++)
					{
						string block_line = lines[j];
						block_line = Strings.Replace_Leading(block_line, case_indentation, line_indentation);
						lines[j] = block_line;
					}
				}
			}
		}
		else
		{
			// Parens are added only when the expression does not already have them.
			if (General.Is_Surrounded_By_Parens(select_expression))
				line = Strings.Get_Indentation(line) + "switch " + select_expression;
			else
				line = Strings.Get_Indentation(line) + "switch (" + select_expression + ")";

			string name, opening_paren, rest;
			// Cast_Type is set when IsKnownTargetType accepts the name. Otherwise Enum_Type comes
			// from the enum inside a nullable qualifier's parens or from the name itself.
			// Qualify_Case_Condition uses these to adjust the labels.
			if (_g2770._g143(select_expression, out name, out opening_paren, out rest, false, false))
			{
				if (_g2770.IsKnownTargetType(name, opening_paren))
					cast_type = name + opening_paren;
				else if (opening_paren.Length > 0 && _g2770.IsNullableQualifier(name))
				{
					string inner = BracketMatching._g320(opening_paren, 0);
					if (Enums.Is_Enum_Type(inner))
					{
						enum_type = inner;
						enum_type_from_parens = true;
					}
				}
				else if (Enums.Is_Enum_Type(name))
					enum_type = name;
			}

			// is_switch is set only on this path; the if path leaves the caller's value unchanged.
			is_switch = true;
		}

		bool next_line_is_end_select = false;
		// Records whether the block is empty, meaning End Select is the next code line.
		int next_line_index = General.Get_Next_Code_Line_Index(lines, line_number + 1, true);
		if (next_line_index > -1 && Strings.Substring_Exists_At(lines[next_line_index], 0, Constants.VBEndSelectKeyword, true, true))
			next_line_is_end_select = true;

		// The info is pushed on both paths, so the Case conversions can read the settings of the
		// innermost Select.
		SelectCaseInfo info = new SelectCaseInfo(is_a_selection, has_duplicate_declarations, select_variable, indentation, cast_type, enum_type, enum_type_from_parens, next_line_is_end_select);
		context._selectBlocks.Push(info);
	}

	public static void Convert_Case_To_If(ref string line, SelectCaseInfo info, bool is_first_case, out bool is_case_else)
	{
		is_case_else = false;
		// For example, a first case "Case 1 To 3, 7" with variable x gives "if ((x >= 1 && x <= 3)
		// || (x == 7))". Each condition gets its own parens only when there is more than one
		// condition.
		string[] conditions = Strings.Split(line, ',', true);
		string result;
		if (is_first_case)
			result = info.Indentation + "if (";
		else
		{
			// Case Else is recognised only when it is not the first case, and it becomes a bare
			// else at the Select's indentation.
			if (line.Trim() == Constants.VBCaseElseKeyword)
			{
				is_case_else = true;
				line = info.Indentation + "else";
				return;
			}
			result = info.Indentation + "else if (";
		}

		for (int i = 0; i < conditions.Length; i++)
		{
			string condition = conditions[i];
			if (i == 0)
			{
				// The Case keyword is removed only from the first split item. The "Case(" form
				// keeps its paren.
				condition = Strings.Replace_Outside_Strings(condition, Constants.VBCaseKeyword + " ", "", false, true);
				condition = Strings.Replace_Outside_Strings(condition, Constants.VBCaseKeyword + "(", "(", false, true);
			}
			condition = condition.Trim();

			if (i > 0)
				result += " || ";

			if (conditions.Length > 1)
				result += "(";

			int to_position = Strings.IndexOf_Outside_Strings(condition, " " + Constants.VBToKeyword + " ", 0, true);
			if (to_position > 0)
			{
				string lower_bound = condition.Substring(0, to_position).Trim();
				// to_position points at the space before To, so skipping the keyword's length plus
				// one lands past it. For example, "1 To 3" gives the bounds 1 and 3.
				string upper_bound = condition.Substring(to_position + Constants.VBToKeyword.Length + 1).Trim();
				result = result + info.Select_Variable + " >= " + lower_bound + " && " + info.Select_Variable + " <= " + upper_bound;
			}
			else if (Strings.Substring_Exists_At(condition, 0, Constants.VBIsKeyword, false, true))
			{
				string comparison;
				// The two-character operators are tested before the single characters they
				// contain. Otherwise "Is <= 3" would be read as "<". For example, "Is >= 10" gives
				// "x >= 10".
				if (StringUtils.IndexOf(condition, "<>") > -1)
					comparison = "<>";
				else if (StringUtils.IndexOf(condition, "<=") > -1)
					comparison = "<=";
				else if (condition.IndexOf('<') > -1)
					comparison = "<";
				else if (StringUtils.IndexOf(condition, ">=") > -1)
					comparison = ">=";
				else if (condition.IndexOf('>') > -1)
					comparison = ">";
				else if (condition.IndexOf('=') > -1)
					comparison = "=";
				else
					comparison = "";

				string operand;
				if (comparison.Length == 0)
				{
					// With no operator, Is itself is kept as the comparison. For example, "Is
					// Nothing" gives "x Is Nothing".
					operand = condition.Substring(1 + Constants.VBIsKeyword.Length).Trim();
					comparison = Constants.VBIsKeyword;
				}
				else
					operand = condition.Substring(1 + Constants.VBIsKeyword.Length + comparison.Length).Trim();

				result = result + info.Select_Variable + " " + comparison + " " + operand;
			}
			else if (StringUtils.StartsWith(condition, "<>") || StringUtils.StartsWith(condition, "<=") || StringUtils.StartsWith(condition, "<") || StringUtils.StartsWith(condition, ">=") || StringUtils.StartsWith(condition, ">") || StringUtils.StartsWith(condition, "="))
			{
				// A condition that starts with an operator is appended directly, so "> 5" becomes
				// "x > 5".
				result = result + info.Select_Variable + " " + condition;
			}
			else if (Strings.IndexOf_Outside_Strings(condition, '=', 0) > -1 || Strings.IndexOf_Outside_Strings(condition, '<', 0) > -1 || Strings.IndexOf_Outside_Strings(condition, '>', 0) > -1 || Strings.IndexOf_Word_Outside_Strings(condition, Constants.VBIsNotKeyword, 0, true) > -1 || Strings.IndexOf_Word_Outside_Strings(condition, Constants.VBIsKeyword, 0, true) > -1)
			{
				// A condition that contains its own comparison is parenthesised as a whole, so "a
				// = b" becomes "x == (a = b)".
				result = result + info.Select_Variable + " == (" + condition + ")";
			}
			else
			{
				if (!StringUtils.StartsWith(condition, '('))
				{
					// A condition using And, Or or Xor is wrapped so that == applies to the whole
					// expression. For example, "A Or B" gives "x == (A Or B)".
					if (Strings.IndexOf_Word_Outside_Strings(condition, Constants.VBAndKeyword, 0, true) > -1 || Strings.IndexOf_Word_Outside_Strings(condition, Constants.VBOrKeyword, 0, true) > -1 || Strings.IndexOf_Word_Outside_Strings(condition, Constants.VBXorKeyword, 0, true) > -1)
						condition = "(" + condition + ")";
				}
				result = result + info.Select_Variable + " == " + condition;
			}

			if (conditions.Length > 1)
				result += ")";
		}

		line = result + ")";
	}

	public static void Convert_Case_To_Case_Label(ref string line, Stack<SelectCaseInfo> select_case_blocks, out bool is_default)
	{
		if (line.Trim() == Constants.VBCaseElseKeyword)
		{
			is_default = true;
			// The replacement is done in place, so the line keeps its indentation: "Case Else"
			// becomes "default:".
			line = Strings.Replace_Outside_Strings(line, Constants.VBCaseElseKeyword, "default", false, true);
			line = line + ":";
			return;
		}

		is_default = false;
		// A single "Case Is = 5" becomes "Case 5". A list with commas is left alone.
		if (line.IndexOf('=') > -1 && Strings.Substring_Exists_At(line, 0, Constants.VBCaseKeyword + " " + Constants.VBIsKeyword + " =", true, true) && line.IndexOf(',') == -1)
		{
			line = Strings.Replace_Outside_Strings(line, " " + Constants.VBIsKeyword + " = ", " ", false, true);
			line = Strings.Replace_Outside_Strings(line, " " + Constants.VBIsKeyword + " =", " ", false, true);
		}

		string indentation = Strings.Get_Indentation(line);
		int case_position = Strings.IndexOf_Word_Outside_Strings(line, Constants.VBCaseKeyword, 0, true);
		string case_conditions_s = line.Substring(case_position + Constants.VBCaseKeyword.Length).Trim();
		string[] case_conditions = Strings.Split(case_conditions_s, ',', true);
		// A single condition gives one label. A list gives one label per condition joined by
		// "\r\n" with no trailing break. For example, "    Case 1, 2" becomes "    case 1:\r\n
		// case 2:".
		if (case_conditions.Length == 1)
		{
			Qualify_Case_Condition(ref case_conditions_s, select_case_blocks);
			line = indentation + "case " + case_conditions_s + ":";
			return;
		}

		line = "";
		for (int i = 0; i < case_conditions.Length; i++)
		{
			string case_condition = case_conditions[i].Trim();
			Qualify_Case_Condition(ref case_condition, select_case_blocks);
			line = line + indentation + "case " + case_condition + ":";
			if (i < case_conditions.Length - 1)
				line = line + "\r\n";
		}
	}

	/// <summary>
	/// Adjusts a label to the type of the innermost Select; an empty stack leaves it unchanged.
	/// When Cast_Type is set, a qualified name whose part before the last dot is an enum type is
	/// prefixed with that cast, so Colors.Red becomes "(" + Cast_Type + ")Colors.Red". Otherwise, a
	/// non-empty Enum_Type is passed to TypeConversionAdjuster.ConvertToEnum.
	/// </summary>
	private static void Qualify_Case_Condition(ref string case_condition, Stack<SelectCaseInfo> select_case_blocks)
	{
		if (select_case_blocks.Count > 0)
		{
			SelectCaseInfo info = select_case_blocks.Peek();
			if (info.Cast_Type.Length > 0)
			{
				if (Identifiers.Is_Qualified_Name(case_condition))
				{
					int last_dot_position = case_condition.LastIndexOf('.');
					if (last_dot_position > -1 && Enums.Is_Enum_Type(case_condition.Substring(0, last_dot_position)))
					{
						case_condition = "(" + info.Cast_Type + ")" + case_condition;
						return;
					}
				}
			}
			else if (info.Enum_Type.Length > 0)
			{
				TypeConversionAdjuster.ConvertToEnum(ref case_condition, info.Enum_Type, false, info.Enum_Type_From_Parens);
			}
		}
	}
}
