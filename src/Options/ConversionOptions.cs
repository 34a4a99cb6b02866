/*
 * Exposes every conversion setting as a static property backed by OptionsStore, keyed by a private
 * string constant and read with a per-property default on each access. Setters write back under
 * the same key, so the key text, not the property name, is what ties a stored value to a setting.
 * Two members combine settings: ShouldConvertHandlesStrictly merges three flags with state from
 * the current conversion context, and ProjectLevelImportsConversion picks its default from a
 * separate boolean key. WrapWithNullCoalescing is a plain text helper that reads no setting.
 */
#pragma warning disable 0162, 1522

namespace Options
{
	using System;
	using System.Collections.Generic;

	/// <summary>
	/// The class holds no values of its own; every getter calls OptionsStore anew, so a value set
	/// through one property is read back only through OptionsStore. Nothing here links related
	/// settings, such as a ConvertX flag and its UsingNullCoalescing or UsingHelperMethod partner,
	/// so callers must check both themselves.
	/// </summary>
	public static class ConversionOptions
	{
		/// <summary>
		/// The pattern below repeats for each setting: a private key constant and a property whose
		/// getter passes a default to OptionsStore.GetBool and whose setter calls SetBool with the
		/// same key. Changing a key string makes the property look up a different stored entry, so
		/// anything saved under the old text would no longer be found.
		/// </summary>
		private const string AssumeOptionStrictOnForSnippetsKey = "assume_option_strict_on_for_snippets";
		public static bool AssumeOptionStrictOnForSnippets
		{
			get => OptionsStore.GetBool(AssumeOptionStrictOnForSnippetsKey, defaultValue: false);
			set => OptionsStore.SetBool(AssumeOptionStrictOnForSnippetsKey, value);
		}

		/// <summary>
		/// Defaults differ between the two snippet settings: strict is off (false) while infer is
		/// on (true).
		/// </summary>
		private const string AssumeOptionInferOnForSnippetsKey = "assume_option_infer_on_for_snippets";
		public static bool AssumeOptionInferOnForSnippets
		{
			get => OptionsStore.GetBool(AssumeOptionInferOnForSnippetsKey, defaultValue: true);
			set => OptionsStore.SetBool(AssumeOptionInferOnForSnippetsKey, value);
		}

		private const string SelfAssignmentPostfixKey = "self_assignment_postfix";
		public static bool SelfAssignmentPostfix
		{
			get => OptionsStore.GetBool(SelfAssignmentPostfixKey, defaultValue: false);
			set => OptionsStore.SetBool(SelfAssignmentPostfixKey, value);
		}

		private const string InsertForLoopEndingConditionVariableKey = "insert_for_loop_ending_condition_variable";
		public static bool InsertForLoopEndingConditionVariable
		{
			get => OptionsStore.GetBool(InsertForLoopEndingConditionVariableKey, defaultValue: true);
			set => OptionsStore.SetBool(InsertForLoopEndingConditionVariableKey, value);
		}

		private const string IncludeProjectsOutsideOfSolutionFolderKey = "include_projects_outside_of_solution_folder";
		public static bool IncludeProjectsOutsideOfSolutionFolder
		{
			get => OptionsStore.GetBool(IncludeProjectsOutsideOfSolutionFolderKey, defaultValue: true);
			set => OptionsStore.SetBool(IncludeProjectsOutsideOfSolutionFolderKey, value);
		}

		private const string AddRootNamespaceToFilesKey = "add_root_namespace_to_files";
		public static bool AddRootNamespaceToFiles
		{
			get => OptionsStore.GetBool(AddRootNamespaceToFilesKey, defaultValue: true);
			set => OptionsStore.SetBool(AddRootNamespaceToFilesKey, value);
		}

		/// <summary>
		/// This is read independently of AddRootNamespaceToFiles; this class does not make it
		/// depend on that setting being true.
		/// </summary>
		private const string AddRootNamespaceAsFileScopedIfPossibleKey = "add_root_namespace_as_file_scoped_if_possible";
		public static bool AddRootNamespaceAsFileScopedIfPossible
		{
			get => OptionsStore.GetBool(AddRootNamespaceAsFileScopedIfPossibleKey, defaultValue: false);
			set => OptionsStore.SetBool(AddRootNamespaceAsFileScopedIfPossibleKey, value);
		}

		private const string ChangeBitwiseOperatorsToLogicalOperatorsKey = "change_bitwise_operators_to_logical_operators";
		public static bool ChangeBitwiseOperatorsToLogicalOperators
		{
			get => OptionsStore.GetBool(ChangeBitwiseOperatorsToLogicalOperatorsKey, defaultValue: true);
			set => OptionsStore.SetBool(ChangeBitwiseOperatorsToLogicalOperatorsKey, value);
		}

		private const string ConvertVBCollectionKey = "convert_vb_collection";
		public static bool ConvertVBCollection
		{
			get => OptionsStore.GetBool(ConvertVBCollectionKey, defaultValue: false);
			set => OptionsStore.SetBool(ConvertVBCollectionKey, value);
		}

		private const string ReproduceProjectIntegerOverflowSettingKey = "reproduce_project_integer_overflow_setting";
		public static bool ReproduceProjectIntegerOverflowSetting
		{
			get => OptionsStore.GetBool(ReproduceProjectIntegerOverflowSettingKey, defaultValue: true);
			set => OptionsStore.SetBool(ReproduceProjectIntegerOverflowSettingKey, value);
		}

		private const string ConvertHandlesStrictlyKey = "convert_handles_strictly";
		public static bool ConvertHandlesStrictly
		{
			get => OptionsStore.GetBool(ConvertHandlesStrictlyKey, defaultValue: true);
			set => OptionsStore.SetBool(ConvertHandlesStrictlyKey, value);
		}

		/// <summary>
		/// The key text differs in shape from the property name, so a search for one will not find
		/// the other.
		/// </summary>
		private const string ApplyConvertHandlesStrictlyToInitializeComponentFieldsKey = "apply_convert_handles_strictly_to_fields_initialized_in_initializecomponent";
		public static bool ApplyConvertHandlesStrictlyToInitializeComponentFields
		{
			get => OptionsStore.GetBool(ApplyConvertHandlesStrictlyToInitializeComponentFieldsKey, defaultValue: false);
			set => OptionsStore.SetBool(ApplyConvertHandlesStrictlyToInitializeComponentFieldsKey, value);
		}

		/// <summary>
		/// Returns true only when all three parts hold: ConvertHandlesStrictly is on;
		/// CurrentLine._g87 is true, designer files are included, or DesignerFiles.IsDesignerFile
		/// rejects TypeContext._g3835._g795; and either InitializeComponent fields are included or
		/// _g4564._g3835._g4622(fieldName) is false. Evaluation short-circuits left to right, so
		/// with ConvertHandlesStrictly off no context member is touched, and fieldName is only used
		/// when ApplyConvertHandlesStrictlyToInitializeComponentFields is false. Example with
		/// defaults (true, false, false): a designer file with _g87 false yields false.
		/// </summary>
		public static bool ShouldConvertHandlesStrictly(string fieldName) => ConvertHandlesStrictly && (CurrentLine._g87 || ApplyConvertHandlesStrictlyToDesignerFiles ||
			!DesignerFiles.IsDesignerFile(TypeContext._g3835._g795)) && (ApplyConvertHandlesStrictlyToInitializeComponentFields || !_g4564._g3835._g4622(fieldName));

		/// <summary>
		/// Declared after ShouldConvertHandlesStrictly, which reads it; static property order has
		/// no effect on the result.
		/// </summary>
		private const string ApplyConvertHandlesStrictlyToDesignerFilesKey = "apply_convert_handles_strictly_to_designer_files";
		public static bool ApplyConvertHandlesStrictlyToDesignerFiles
		{
			get => OptionsStore.GetBool(ApplyConvertHandlesStrictlyToDesignerFilesKey, defaultValue: false);
			set => OptionsStore.SetBool(ApplyConvertHandlesStrictlyToDesignerFilesKey, value);
		}

		/// <summary>
		/// Maps the stored text to ProjectImportsConversion values for GetEnum. Both texts passed
		/// as GetEnum's second argument in the getter below ("CodeFileUsingStatements" and
		/// "Ignore") are keys here, so adding or renaming an entry must keep them present. SetEnum
		/// is not given this map, so these keys have to stay in step with whatever form SetEnum
		/// writes.
		/// </summary>
		private static readonly IReadOnlyDictionary<string, ProjectImportsConversion> ProjectImportsConversionValues =
			new Dictionary<string, ProjectImportsConversion>()
			{
				{ "CodeFileUsingStatements", ProjectImportsConversion.CodeFileUsingStatements },
				{ "ProjectFileUsingIncludes", ProjectImportsConversion.ProjectFileUsingIncludes },
				{ "Ignore", ProjectImportsConversion.Ignore }
			};

		private const string ProjectLevelImportsConversionKey = "project_level_imports_conversion";
		public static ProjectImportsConversion ProjectLevelImportsConversion
		{
			get
			{
				// The separate "include_project_level_imports" key is a bare literal, read here
				// with true as its default and never written by this class. It only decides which
				// text goes to GetEnum as its second argument; both branches read the same
				// ProjectLevelImportsConversionKey. Example: if that flag is stored as false, the
				// "Ignore" branch runs.
				if (OptionsStore.GetBool("include_project_level_imports", true))
					return OptionsStore.GetEnum<ProjectImportsConversion>(ProjectLevelImportsConversionKey, "CodeFileUsingStatements", ProjectImportsConversionValues);

				return OptionsStore.GetEnum<ProjectImportsConversion>(ProjectLevelImportsConversionKey, "Ignore", ProjectImportsConversionValues);
			}
			// Writing this property leaves "include_project_level_imports" untouched, so the
			// getter keeps consulting it on every read.
			set => OptionsStore.SetEnum<ProjectImportsConversion>(ProjectLevelImportsConversionKey, value);
		}

		private const string UseVerbatimStringsInsteadOfEscapedCharsKey = "use_verbatim_strings_instead_of_escaped_chars";
		public static bool UseVerbatimStringsInsteadOfEscapedChars
		{
			get => OptionsStore.GetBool(UseVerbatimStringsInsteadOfEscapedCharsKey, defaultValue: false);
			set => OptionsStore.SetBool(UseVerbatimStringsInsteadOfEscapedCharsKey, value);
		}

		/// <summary>
		/// Comment and remove are separate keys, both false by default; nothing here stops both
		/// being true at once.
		/// </summary>
		private const string CommentUnusedLocalVariablesKey = "comment_unused_local_variables";
		public static bool CommentUnusedLocalVariables
		{
			get => OptionsStore.GetBool(CommentUnusedLocalVariablesKey, defaultValue: false);
			set => OptionsStore.SetBool(CommentUnusedLocalVariablesKey, value);
		}

		private const string RemoveUnusedLocalVariablesKey = "remove_unused_local_variables";
		public static bool RemoveUnusedLocalVariables
		{
			get => OptionsStore.GetBool(RemoveUnusedLocalVariablesKey, defaultValue: false);
			set => OptionsStore.SetBool(RemoveUnusedLocalVariablesKey, value);
		}

		/// <summary>
		/// As with the unused-variable pair, actual-type and var conversion are independent flags,
		/// both false by default.
		/// </summary>
		private const string ConvertInitializedLocalObjectVariablesToActualTypeKey = "convert_initialized_local_object_variables_to_actual_type";
		public static bool ConvertInitializedLocalObjectVariablesToActualType
		{
			get => OptionsStore.GetBool(ConvertInitializedLocalObjectVariablesToActualTypeKey, defaultValue: false);
			set => OptionsStore.SetBool(ConvertInitializedLocalObjectVariablesToActualTypeKey, value);
		}

		private const string ConvertInitializedLocalObjectVariablesToVarKey = "convert_initialized_local_object_variables_to_var";
		public static bool ConvertInitializedLocalObjectVariablesToVar
		{
			get => OptionsStore.GetBool(ConvertInitializedLocalObjectVariablesToVarKey, defaultValue: false);
			set => OptionsStore.SetBool(ConvertInitializedLocalObjectVariablesToVarKey, value);
		}

		private const string IncludeVBProjectReferenceKey = "include_vb_project_reference";
		public static bool IncludeVBProjectReference
		{
			get => OptionsStore.GetBool(IncludeVBProjectReferenceKey, defaultValue: true);
			set => OptionsStore.SetBool(IncludeVBProjectReferenceKey, value);
		}

		private const string IncludeMyComputerHelperFileKey = "include_mycomputer_helper_file";
		public static bool IncludeMyComputerHelperFile
		{
			get => OptionsStore.GetBool(IncludeMyComputerHelperFileKey, defaultValue: true);
			set => OptionsStore.SetBool(IncludeMyComputerHelperFileKey, value);
		}

		private const string StartLinqQueriesOnNewLineKey = "start_linq_queries_on_new_line";
		public static bool StartLinqQueriesOnNewLine
		{
			get => OptionsStore.GetBool(StartLinqQueriesOnNewLineKey, defaultValue: false);
			set => OptionsStore.SetBool(StartLinqQueriesOnNewLineKey, value);
		}

		private const string BreakLinqQueriesOnKeywordsKey = "break_linq_queries_on_keywords";
		public static bool BreakLinqQueriesOnKeywords
		{
			get => OptionsStore.GetBool(BreakLinqQueriesOnKeywordsKey, defaultValue: true);
			set => OptionsStore.SetBool(BreakLinqQueriesOnKeywordsKey, value);
		}

		private const string SuppressCaseAdjustmentsKey = "suppress_case_adjustments";
		public static bool SuppressCaseAdjustments
		{
			get => OptionsStore.GetBool(SuppressCaseAdjustmentsKey, defaultValue: false);
			set => OptionsStore.SetBool(SuppressCaseAdjustmentsKey, value);
		}

		private const string SuppressCastingKey = "suppress_casting";
		public static bool SuppressCasting
		{
			get => OptionsStore.GetBool(SuppressCastingKey, defaultValue: false);
			set => OptionsStore.SetBool(SuppressCastingKey, value);
		}

		private const string ExplicitInterfaceImplementationKey = "explicit_interface_implementation";
		public static bool ExplicitInterfaceImplementation
		{
			get => OptionsStore.GetBool(ExplicitInterfaceImplementationKey, defaultValue: false);
			set => OptionsStore.SetBool(ExplicitInterfaceImplementationKey, value);
		}

		private const string ConvertVBNumericCastsStrictlyKey = "convert_vb_numeric_casts_strictly";
		public static bool ConvertVBNumericCastsStrictly
		{
			get => OptionsStore.GetBool(ConvertVBNumericCastsStrictlyKey, defaultValue: false);
			set => OptionsStore.SetBool(ConvertVBNumericCastsStrictlyKey, value);
		}

		private const string ConvertAscWKey = "convert_ascw";
		public static bool ConvertAscW
		{
			get => OptionsStore.GetBool(ConvertAscWKey, defaultValue: true);
			set => OptionsStore.SetBool(ConvertAscWKey, value);
		}

		private const string ConvertChrWKey = "convert_chrw";
		public static bool ConvertChrW
		{
			get => OptionsStore.GetBool(ConvertChrWKey, defaultValue: true);
			set => OptionsStore.SetBool(ConvertChrWKey, value);
		}

		private const string ConvertFormatKey = "convert_format";
		public static bool ConvertFormat
		{
			get => OptionsStore.GetBool(ConvertFormatKey, defaultValue: true);
			set => OptionsStore.SetBool(ConvertFormatKey, value);
		}

		private const string ConvertFormatCurrencyKey = "convert_formatcurrency";
		public static bool ConvertFormatCurrency
		{
			get => OptionsStore.GetBool(ConvertFormatCurrencyKey, defaultValue: true);
			set => OptionsStore.SetBool(ConvertFormatCurrencyKey, value);
		}

		private const string ConvertFormatDateTimeKey = "convert_formatdatetime";
		public static bool ConvertFormatDateTime
		{
			get => OptionsStore.GetBool(ConvertFormatDateTimeKey, defaultValue: true);
			set => OptionsStore.SetBool(ConvertFormatDateTimeKey, value);
		}

		private const string ConvertFormatNumberKey = "convert_formatnumber";
		public static bool ConvertFormatNumber
		{
			get => OptionsStore.GetBool(ConvertFormatNumberKey, defaultValue: true);
			set => OptionsStore.SetBool(ConvertFormatNumberKey, value);
		}

		private const string ConvertGetCharKey = "convert_getchar";
		public static bool ConvertGetChar
		{
			get => OptionsStore.GetBool(ConvertGetCharKey, defaultValue: true);
			set => OptionsStore.SetBool(ConvertGetCharKey, value);
		}

		private const string ConvertInStrKey = "convert_instr";
		public static bool ConvertInStr
		{
			get => OptionsStore.GetBool(ConvertInStrKey, defaultValue: true);
			set => OptionsStore.SetBool(ConvertInStrKey, value);
		}

		/// <summary>
		/// Every UsingNullCoalescing flag defaults to false while its ConvertX partner defaults to
		/// true, so by default the plain conversion is on and the null-coalescing form is off.
		/// </summary>
		private const string ConvertInStrUsingNullCoalescingKey = "convert_instr_using_null_coalescing";
		public static bool ConvertInStrUsingNullCoalescing
		{
			get => OptionsStore.GetBool(ConvertInStrUsingNullCoalescingKey, defaultValue: false);
			set => OptionsStore.SetBool(ConvertInStrUsingNullCoalescingKey, value);
		}

		private const string ConvertInStrRevKey = "convert_instrrev";
		public static bool ConvertInStrRev
		{
			get => OptionsStore.GetBool(ConvertInStrRevKey, defaultValue: true);
			set => OptionsStore.SetBool(ConvertInStrRevKey, value);
		}

		private const string ConvertInStrRevUsingNullCoalescingKey = "convert_instrrev_using_null_coalescing";
		public static bool ConvertInStrRevUsingNullCoalescing
		{
			get => OptionsStore.GetBool(ConvertInStrRevUsingNullCoalescingKey, defaultValue: false);
			set => OptionsStore.SetBool(ConvertInStrRevUsingNullCoalescingKey, value);
		}

		private const string ConvertJoinKey = "convert_join";
		public static bool ConvertJoin
		{
			get => OptionsStore.GetBool(ConvertJoinKey, defaultValue: true);
			set => OptionsStore.SetBool(ConvertJoinKey, value);
		}

		private const string ConvertLCaseKey = "convert_lcase";
		public static bool ConvertLCase
		{
			get => OptionsStore.GetBool(ConvertLCaseKey, defaultValue: true);
			set => OptionsStore.SetBool(ConvertLCaseKey, value);
		}

		private const string ConvertLCaseUsingNullCoalescingKey = "convert_lcase_using_null_coalescing";
		public static bool ConvertLCaseUsingNullCoalescing
		{
			get => OptionsStore.GetBool(ConvertLCaseUsingNullCoalescingKey, defaultValue: false);
			set => OptionsStore.SetBool(ConvertLCaseUsingNullCoalescingKey, value);
		}

		private const string ConvertLeftKey = "convert_left";
		public static bool ConvertLeft
		{
			get => OptionsStore.GetBool(ConvertLeftKey, defaultValue: true);
			set => OptionsStore.SetBool(ConvertLeftKey, value);
		}

		/// <summary>
		/// UsingHelperMethod flags follow the same scheme: off by default, stored under their own
		/// key, and not checked against ConvertLeft here.
		/// </summary>
		private const string ConvertLeftUsingHelperMethodKey = "convert_left_using_helper_method";
		public static bool ConvertLeftUsingHelperMethod
		{
			get => OptionsStore.GetBool(ConvertLeftUsingHelperMethodKey, defaultValue: false);
			set => OptionsStore.SetBool(ConvertLeftUsingHelperMethodKey, value);
		}

		private const string ConvertLenKey = "convert_len";
		public static bool ConvertLen
		{
			get => OptionsStore.GetBool(ConvertLenKey, defaultValue: true);
			set => OptionsStore.SetBool(ConvertLenKey, value);
		}

		private const string ConvertLenUsingNullCoalescingKey = "convert_len_using_null_coalescing";
		public static bool ConvertLenUsingNullCoalescing
		{
			get => OptionsStore.GetBool(ConvertLenUsingNullCoalescingKey, defaultValue: false);
			set => OptionsStore.SetBool(ConvertLenUsingNullCoalescingKey, value);
		}

		private const string ConvertLTrimKey = "convert_ltrim";
		public static bool ConvertLTrim
		{
			get => OptionsStore.GetBool(ConvertLTrimKey, defaultValue: true);
			set => OptionsStore.SetBool(ConvertLTrimKey, value);
		}

		private const string ConvertLTrimUsingNullCoalescingKey = "convert_ltrim_using_null_coalescing";
		public static bool ConvertLTrimUsingNullCoalescing
		{
			get => OptionsStore.GetBool(ConvertLTrimUsingNullCoalescingKey, defaultValue: false);
			set => OptionsStore.SetBool(ConvertLTrimUsingNullCoalescingKey, value);
		}

		private const string ConvertMidKey = "convert_mid";
		public static bool ConvertMid
		{
			get => OptionsStore.GetBool(ConvertMidKey, defaultValue: true);
			set => OptionsStore.SetBool(ConvertMidKey, value);
		}

		private const string ConvertMidUsingHelperMethodKey = "convert_mid_using_helper_method";
		public static bool ConvertMidUsingHelperMethod
		{
			get => OptionsStore.GetBool(ConvertMidUsingHelperMethodKey, defaultValue: false);
			set => OptionsStore.SetBool(ConvertMidUsingHelperMethodKey, value);
		}

		private const string ConvertReplaceKey = "convert_replace";
		public static bool ConvertReplace
		{
			get => OptionsStore.GetBool(ConvertReplaceKey, defaultValue: true);
			set => OptionsStore.SetBool(ConvertReplaceKey, value);
		}

		private const string ConvertReplaceUsingHelperMethodKey = "convert_replace_using_helper_method";
		public static bool ConvertReplaceUsingHelperMethod
		{
			get => OptionsStore.GetBool(ConvertReplaceUsingHelperMethodKey, defaultValue: false);
			set => OptionsStore.SetBool(ConvertReplaceUsingHelperMethodKey, value);
		}

		private const string ConvertRightKey = "convert_right";
		public static bool ConvertRight
		{
			get => OptionsStore.GetBool(ConvertRightKey, defaultValue: true);
			set => OptionsStore.SetBool(ConvertRightKey, value);
		}

		private const string ConvertRightUsingHelperMethodKey = "convert_right_using_helper_method";
		public static bool ConvertRightUsingHelperMethod
		{
			get => OptionsStore.GetBool(ConvertRightUsingHelperMethodKey, defaultValue: false);
			set => OptionsStore.SetBool(ConvertRightUsingHelperMethodKey, value);
		}

		private const string ConvertRTrimKey = "convert_rtrim";
		public static bool ConvertRTrim
		{
			get => OptionsStore.GetBool(ConvertRTrimKey, defaultValue: true);
			set => OptionsStore.SetBool(ConvertRTrimKey, value);
		}

		private const string ConvertRTrimUsingNullCoalescingKey = "convert_rtrim_using_null_coalescing";
		public static bool ConvertRTrimUsingNullCoalescing
		{
			get => OptionsStore.GetBool(ConvertRTrimUsingNullCoalescingKey, defaultValue: false);
			set => OptionsStore.SetBool(ConvertRTrimUsingNullCoalescingKey, value);
		}

		private const string ConvertSpaceKey = "convert_space";
		public static bool ConvertSpace
		{
			get => OptionsStore.GetBool(ConvertSpaceKey, defaultValue: true);
			set => OptionsStore.SetBool(ConvertSpaceKey, value);
		}

		private const string ConvertSplitKey = "convert_split";
		public static bool ConvertSplit
		{
			get => OptionsStore.GetBool(ConvertSplitKey, defaultValue: true);
			set => OptionsStore.SetBool(ConvertSplitKey, value);
		}

		private const string ConvertSplitUsingNullCoalescingKey = "convert_split_using_null_coalescing";
		public static bool ConvertSplitUsingNullCoalescing
		{
			get => OptionsStore.GetBool(ConvertSplitUsingNullCoalescingKey, defaultValue: false);
			set => OptionsStore.SetBool(ConvertSplitUsingNullCoalescingKey, value);
		}

		private const string ConvertStrCompKey = "convert_strcomp";
		public static bool ConvertStrComp
		{
			get => OptionsStore.GetBool(ConvertStrCompKey, defaultValue: true);
			set => OptionsStore.SetBool(ConvertStrCompKey, value);
		}

		private const string ConvertStrDupKey = "convert_strdup";
		public static bool ConvertStrDup
		{
			get => OptionsStore.GetBool(ConvertStrDupKey, defaultValue: true);
			set => OptionsStore.SetBool(ConvertStrDupKey, value);
		}

		private const string ConvertTrimKey = "convert_trim";
		public static bool ConvertTrim
		{
			get => OptionsStore.GetBool(ConvertTrimKey, defaultValue: true);
			set => OptionsStore.SetBool(ConvertTrimKey, value);
		}

		private const string ConvertTrimUsingNullCoalescingKey = "convert_trim_using_null_coalescing";
		public static bool ConvertTrimUsingNullCoalescing
		{
			get => OptionsStore.GetBool(ConvertTrimUsingNullCoalescingKey, defaultValue: false);
			set => OptionsStore.SetBool(ConvertTrimUsingNullCoalescingKey, value);
		}

		private const string ConvertUCaseKey = "convert_ucase";
		public static bool ConvertUCase
		{
			get => OptionsStore.GetBool(ConvertUCaseKey, defaultValue: true);
			set => OptionsStore.SetBool(ConvertUCaseKey, value);
		}

		private const string ConvertUCaseUsingNullCoalescingKey = "convert_ucase_using_null_coalescing";
		public static bool ConvertUCaseUsingNullCoalescing
		{
			get => OptionsStore.GetBool(ConvertUCaseUsingNullCoalescingKey, defaultValue: false);
			set => OptionsStore.SetBool(ConvertUCaseUsingNullCoalescingKey, value);
		}

		private const string ConvertDateAddKey = "convert_dateadd";
		public static bool ConvertDateAdd
		{
			get => OptionsStore.GetBool(ConvertDateAddKey, defaultValue: true);
			set => OptionsStore.SetBool(ConvertDateAddKey, value);
		}

		/// <summary>
		/// This key and the Val, IsNumeric and IsDate keys end in "_function", unlike the other
		/// Convert keys; stored values must use this exact text.
		/// </summary>
		private const string ConvertDateDiffKey = "convert_datediff_function";
		public static bool ConvertDateDiff
		{
			get => OptionsStore.GetBool(ConvertDateDiffKey, defaultValue: true);
			set => OptionsStore.SetBool(ConvertDateDiffKey, value);
		}

		private const string ConvertDatePartKey = "convert_datepart";
		public static bool ConvertDatePart
		{
			get => OptionsStore.GetBool(ConvertDatePartKey, defaultValue: true);
			set => OptionsStore.SetBool(ConvertDatePartKey, value);
		}

		private const string ConvertDateValueKey = "convert_datevalue";
		public static bool ConvertDateValue
		{
			get => OptionsStore.GetBool(ConvertDateValueKey, defaultValue: true);
			set => OptionsStore.SetBool(ConvertDateValueKey, value);
		}

		private const string ConvertDayKey = "convert_day";
		public static bool ConvertDay
		{
			get => OptionsStore.GetBool(ConvertDayKey, defaultValue: true);
			set => OptionsStore.SetBool(ConvertDayKey, value);
		}

		private const string ConvertHourKey = "convert_hour";
		public static bool ConvertHour
		{
			get => OptionsStore.GetBool(ConvertHourKey, defaultValue: true);
			set => OptionsStore.SetBool(ConvertHourKey, value);
		}

		private const string ConvertMinuteKey = "convert_minute";
		public static bool ConvertMinute
		{
			get => OptionsStore.GetBool(ConvertMinuteKey, defaultValue: true);
			set => OptionsStore.SetBool(ConvertMinuteKey, value);
		}

		private const string ConvertMonthKey = "convert_month";
		public static bool ConvertMonth
		{
			get => OptionsStore.GetBool(ConvertMonthKey, defaultValue: true);
			set => OptionsStore.SetBool(ConvertMonthKey, value);
		}

		private const string ConvertNowKey = "convert_now";
		public static bool ConvertNow
		{
			get => OptionsStore.GetBool(ConvertNowKey, defaultValue: true);
			set => OptionsStore.SetBool(ConvertNowKey, value);
		}

		private const string ConvertSecondKey = "convert_second";
		public static bool ConvertSecond
		{
			get => OptionsStore.GetBool(ConvertSecondKey, defaultValue: true);
			set => OptionsStore.SetBool(ConvertSecondKey, value);
		}

		private const string ConvertTodayKey = "convert_today";
		public static bool ConvertToday
		{
			get => OptionsStore.GetBool(ConvertTodayKey, defaultValue: true);
			set => OptionsStore.SetBool(ConvertTodayKey, value);
		}

		private const string ConvertYearKey = "convert_year";
		public static bool ConvertYear
		{
			get => OptionsStore.GetBool(ConvertYearKey, defaultValue: true);
			set => OptionsStore.SetBool(ConvertYearKey, value);
		}

		private const string StrictConversionOfStringComparisonsKey = "strict_conversion_of_string_comparisons";
		public static bool StrictConversionOfStringComparisons
		{
			get => OptionsStore.GetBool(StrictConversionOfStringComparisonsKey, defaultValue: false);
			set => OptionsStore.SetBool(StrictConversionOfStringComparisonsKey, value);
		}

		/// <summary>
		/// Leaves the text unchanged when it begins with "Convert.ToString(" or
		/// "System.Convert.ToString(", or when ExpressionUtils.IsStringLiteral accepts it.
		/// Otherwise it appends " ?? string.Empty", wrapped in parentheses when parenthesize is
		/// true. Example: "name" with true gives "(name ?? string.Empty)", with false "name ??
		/// string.Empty"; "Convert.ToString(x)" returns as is. Parentheses matter because ?? binds
		/// loosely: "(s ?? string.Empty).Length" differs from "s ?? string.Empty.Length". The
		/// method reads no option, so callers decide whether the UsingNullCoalescing flags apply.
		/// </summary>
		public static string WrapWithNullCoalescing(string expression, bool parenthesize)
		{
			// Only the start of the text is tested, so any expression whose text begins with one
			// of these calls is returned unwrapped, whatever follows the call.
			if (StringUtils.StartsWith(expression, "Convert.ToString(") || StringUtils.StartsWith(expression, "System.Convert.ToString(") ||
				ExpressionUtils.IsStringLiteral(expression))
			{
				return expression;
			}

			// The wrapping is pure string concatenation; no parsing checks that expression is
			// valid code.
			return parenthesize ? "(" + expression + " ?? string.Empty)" :
				expression + " ?? string.Empty";
		}

		private const string ConvertValKey = "convert_val_function";
		public static bool ConvertVal
		{
			get => OptionsStore.GetBool(ConvertValKey, defaultValue: true);
			set => OptionsStore.SetBool(ConvertValKey, value);
		}

		private const string ConvertIsNumericKey = "convert_isnumeric_function";
		public static bool ConvertIsNumeric
		{
			get => OptionsStore.GetBool(ConvertIsNumericKey, defaultValue: true);
			set => OptionsStore.SetBool(ConvertIsNumericKey, value);
		}

		private const string ConvertIsDateKey = "convert_isdate_function";
		public static bool ConvertIsDate
		{
			get => OptionsStore.GetBool(ConvertIsDateKey, defaultValue: true);
			set => OptionsStore.SetBool(ConvertIsDateKey, value);
		}

		/// <summary>
		/// The only integer setting; it defaults to 4 and the setter stores any int without a range
		/// check.
		/// </summary>
		private const string WarningLevelKey = "warning_level";
		public static int WarningLevel
		{
			get => OptionsStore.GetInt(WarningLevelKey, defaultValue: 4);
			set => OptionsStore.SetInt(WarningLevelKey, value);
		}

		/// <summary>
		/// Defaults to true; stored like the boolean settings above through GetBool and SetBool.
		/// </summary>
		private const string NullableShortSyntaxKey = "nullable_short_syntax";
		public static bool NullableShortSyntax
		{
			get => OptionsStore.GetBool(NullableShortSyntaxKey, defaultValue: true);
			set => OptionsStore.SetBool(NullableShortSyntaxKey, value);
		}
	}
}
