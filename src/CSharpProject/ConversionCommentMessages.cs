namespace CSharpProject
{
    internal static class ConversionCommentMessages
    {
        public const string ProjectLevelImportsMessage = "Formerly VB project-level imports:";

        public static void AddMessages(global::System.Collections.Generic.Dictionary<CommentKind, CommentInfo> messages)
        {
            CommonCommentMessages.AddMessages(messages);
            messages.Add(CommentKind.ForEachVariablesOnlyDeclaredInHeader, new CommentInfo("Commented this declaration since looping variables in 'foreach' loops are declared in the 'foreach' header in " + App.TargetLanguageName + ":", CommentCategory.Note, false));
            messages.Add(CommentKind.SelectCase, new CommentInfo("The following VB 'Select Case' included either a non-ordinal switch expression or non-ordinal, range-type, or non-constant 'Case' expressions and was converted to " + App.TargetLanguageName + " 'if-else' logic:", CommentCategory.Note, false));
            messages.Add(CommentKind.OpExplicit, new CommentInfo("Occurrences of 'op_Explicit' must be converted manually:", CommentCategory.Task, false));
            messages.Add(CommentKind.ConstructorButNoType, new CommentInfo("This method is a constructor, but no class name was found:", CommentCategory.Task, false));
            messages.Add(CommentKind.LikeOperator, new CommentInfo("There is no equivalent in " + App.TargetLanguageName + " to the VB 'Like' operator:", CommentCategory.Task, false));
            messages.Add(CommentKind.CastOfBooleanToSignedIntegerOrFloatingPoint, new CommentInfo("Casts of Boolean values in VB to signed integer types or floating point types yield -1 for True and 0 for False:", CommentCategory.Note, true));
            messages.Add(CommentKind.CastOfBooleanToUnsignedInteger, new CommentInfo("Casts of Boolean values in VB to unsigned integer types yield the unsigned max value for True and 0 for False:", CommentCategory.Warning, true));
            messages.Add(CommentKind.StringLiteralCloseNotFound, new CommentInfo("The end of a string literal in the following statement was not found:", CommentCategory.Task, false));
            messages.Add(CommentKind.CTypeTargetIsGenericTypeParameter, new CommentInfo("Casting to a generic type parameter may result in a runtime exception:", CommentCategory.Warning, true));
            messages.Add(CommentKind.TargetLanguageDoesNotAllowImportingXMLNamespaces, new CommentInfo(App.TargetLanguageName + " does not allow importing XML namespaces:", CommentCategory.Task, false));
            messages.Add(CommentKind.CallToVBErrFunction, new CommentInfo("Calls to the VB 'Err' function are not converted by " + App.ProductName + ":", CommentCategory.Task, false));
            messages.Add(CommentKind.ExceptionVariablesOnlyDeclaredInCatch, new CommentInfo("Commented this declaration since exception variables are declared in the 'catch' statement in " + App.TargetLanguageName + ":", CommentCategory.Note, false));
            messages.Add(CommentKind.AppConvertsFromVBDotNetNotVB6, new CommentInfo(App.ProductName + " converts from VB(.NET), not VB6:", CommentCategory.Warning, false));
            messages.Add(CommentKind.StepIncrementNotConfirmedPositiveOrNegative, new CommentInfo("The step increment was not confirmed to be either positive or negative - confirm that the stopping condition is appropriate:", CommentCategory.Warning, true));
            messages.Add(CommentKind.NoEquivalentToVBImplicitOnceOnlyVariableInitializationWithinLoops, new CommentInfo("There is no " + App.TargetLanguageName + " equivalent to VB's implicit 'once only' variable initialization within loops, so the following variable declaration has been placed prior to the loop:", CommentCategory.Note, false));
            messages.Add(CommentKind.OnErrorResumeNextStatementNotConverted, new CommentInfo("The 'On Error Resume Next' statement is not converted by " + App.ProductName + ":", CommentCategory.Task, false));
            messages.Add(CommentKind.OnErrorGotoNegativeOneNotConverted, new CommentInfo("The 'On Error GoTo -1' statement is not converted by " + App.ProductName + ":", CommentCategory.Task, false));
            messages.Add(CommentKind.ResumeNextStatementNotConverted, new CommentInfo("The 'Resume Next' statement is not converted by " + App.ProductName + ":", CommentCategory.Task, false));
            messages.Add(CommentKind.ResumeStatementNotConverted, new CommentInfo("The simple 'Resume' statement is not converted by " + App.ProductName + ":", CommentCategory.Task, false));
            messages.Add(CommentKind.ReDimCouldNotBeResolved, new CommentInfo("The following 'ReDim' could not be resolved. A possible reason may be that the object of the ReDim was not declared as an array:", CommentCategory.Task, false));
            messages.Add(CommentKind.ExitSelectMustBeManuallyConverted, new CommentInfo("The following 'Exit Select' statement must be manually converted since the original 'Select' statement was not converted to a " + App.TargetLanguageName + " 'switch' statement:", CommentCategory.Task, false));
            messages.Add(CommentKind.InsertedReturnStatement, new CommentInfo("Inserted the following 'return' since all code paths must return a value in " + App.TargetLanguageName + ":", CommentCategory.Note, false));
            messages.Add(CommentKind.ForLoopEndingConditionTempVarCreated, new CommentInfo("The ending condition of VB 'For' loops is tested only on entry to the loop. " + App.ProductName + " has created a temporary variable in order to use the initial value of ... for every iteration:", CommentCategory.Note, false));
            messages.Add(CommentKind.MyClassKeyword, new CommentInfo(App.TargetLanguageName + " does not have an equivalent to VB's 'MyClass' keyword:", CommentCategory.Task, true));
            messages.Add(CommentKind.BlockReproducesReDimPreserve, new CommentInfo("The following block reproduces what 'ReDim Preserve' does behind the scenes in VB:", CommentCategory.Note, true));
            messages.Add(CommentKind.ResourceManagerConstructor, new CommentInfo("The ResourceManager constructor call's first argument may need adjustment:", CommentCategory.Task, false));
            messages.Add(CommentKind.ParameterizedPropertyDivideIntoTwoMethods, new CommentInfo("C# does not support parameterized properties - the following property has been divided into two methods:", CommentCategory.Note, true));
            messages.Add(CommentKind.ParameterizedPropertyRewrittenAsFunction, new CommentInfo("C# does not support parameterized properties - the following property has been rewritten as a function:", CommentCategory.Note, true));
            messages.Add(CommentKind.ParameterizedPropertyRewrittenAsSet, new CommentInfo("C# does not support parameterized properties - the following property has been rewritten as a 'set' method:", CommentCategory.Note, true));
            messages.Add(CommentKind.MembersCannotBeNamedSameAsEnclosingType, new CommentInfo("This member was renamed since members cannot have the same name as their enclosing type in C#:", CommentCategory.Note, false));
            messages.Add(CommentKind.NoEquivalentToOverloadingExponentiationOperator, new CommentInfo("There is no equivalent to overloading the VB '^' operator in C# (there is no exponentiation operator in C#):", CommentCategory.Task, false));
            messages.Add(CommentKind.NoEquivalentToOverloadingIntegerDivision, new CommentInfo("There is no equivalent to overloading the integer division operator in C#:", CommentCategory.Task, false));
            messages.Add(CommentKind.NoEquivalentToOverloadingLikeOperator, new CommentInfo("There is no equivalent to overloading the 'Like' operator in C#:", CommentCategory.Task, false));
            messages.Add(CommentKind.PassingConstantFunctionCallOrPropertyCallAsRefArg, new CommentInfo("C# does not allow passing constants, function calls, or property calls as 'ref' arguments:", CommentCategory.Task, false));
            messages.Add(CommentKind.ExitTry, new CommentInfo("'Exit Try' statements have no equivalent in C#, so it has been replaced with a 'goto' statement:", CommentCategory.Warning, true));
            messages.Add(CommentKind.ExitStatementNotMatchingImmediatelyEnclosingBlock, new CommentInfo("Exit statements not matching the immediately enclosing block are converted using a 'goto' statement:", CommentCategory.Warning, true));
            messages.Add(CommentKind.ContinueStatementNotMatchingImmediatelyEnclosingBlock, new CommentInfo("Continue statements not matching the immediately enclosing block are converted using a 'goto' statement:", CommentCategory.Warning, true));
            messages.Add(CommentKind.VBNamespaceReplaceHasStartParameterGreaterThanOne, new CommentInfo("The Microsoft.VisualBasic.Strings.Replace method called in the following line has a 1-based 'Start' parameter greater than 1, while the closest System.String.Replace method has no 'Start' parameter:", CommentCategory.Note, false));
            messages.Add(CommentKind.FormerlyVBStaticLocalVariables, new CommentInfo("These were formerly VB static local variables:", CommentCategory.Note, false));
            messages.Add(CommentKind.FollowingOnErrorGotoCannotBeConverted, new CommentInfo("The following 'On Error GoTo' statement cannot be converted by " + App.ProductName + ":", CommentCategory.Task, false));
            messages.Add(CommentKind.LocalStaticVariableMovedToClassLevel, new CommentInfo("VB local static variable moved to class level:", CommentCategory.Note, false));
            messages.Add(CommentKind.StrictHandlesConversionOnlyAppliesToFieldsDeclaredInSameClass, new CommentInfo("Strict 'Handles' conversion only applies to 'WithEvents' fields declared in the same class - the event will be wired in 'SubscribeToEvents':", CommentCategory.Warning, true));
            messages.Add(CommentKind.ReferenceToVBMyWebServices, new CommentInfo(App.ProductName + " does not convert references to the dynamically generated VB 'My.WebServices':", CommentCategory.Task, false));
            messages.Add(CommentKind.ReferenceToVBMyForms, new CommentInfo(App.ProductName + " does not convert references to the dynamically generated VB 'My.Forms':", CommentCategory.Task, false));
            messages.Add(CommentKind.ClassesWithinInterface, new CommentInfo("Classes within interfaces are not allowed in older versions of C#:", CommentCategory.Warning, false));
            messages.Add(CommentKind.EnumsWithinInterface, new CommentInfo("Enums within interfaces are not allowed in older versions of C#:", CommentCategory.Warning, false));
            messages.Add(CommentKind.InterfaceWithinInterface, new CommentInfo("Interfaces within interfaces are not allowed in older versions of C#:", CommentCategory.Warning, false));
            messages.Add(CommentKind.StructuresWithinInterface, new CommentInfo("Structures within interfaces are not allowed in older versions of C#:", CommentCategory.Warning, false));
            messages.Add(CommentKind.DelegatesWithinInterface, new CommentInfo("Delegates within interfaces are not allowed in older versions of C#:", CommentCategory.Warning, false));
            messages.Add(CommentKind.FormerlyVBProjectLevelImports, new CommentInfo(ProjectLevelImportsMessage, CommentCategory.Note, false));
            messages.Add(CommentKind.CantAssignToReadOnlyPropertyOutsideOfConstructors, new CommentInfo("C# does not allow assigning to readonly properties outside of constructors:", CommentCategory.Task, true));
            messages.Add(CommentKind.UnnecessaryAssignmentToNothing, new CommentInfo("This unnecessary assignment of 'Nothing' to a local variable was commented (as specified in your enhancement options):", CommentCategory.Note, true));
            messages.Add(CommentKind.CommentedUnusedLocalVariable, new CommentInfo("This unused local variable was commented (as specified in your enhancement options):", CommentCategory.Note, false));
            messages.Add(CommentKind.CannotAssignLambdaToVar, new CommentInfo("Lambda expressions cannot be assigned to 'var':", CommentCategory.Task, false));
            messages.Add(CommentKind.ConcatenationOperatorForVBAccess, new CommentInfo("This method is necessary to use the concatenation operator defined below from VB code:", CommentCategory.Note, false));
            messages.Add(CommentKind.TestForThisDefineOccursBeforeTheDefine, new CommentInfo("A test for this #define occurs before this statement, so this statement cannot be moved to the top of the file:", CommentCategory.Task, false));
            messages.Add(CommentKind.CSharpCompilerConstantsCannotBeSetToExplicitValues, new CommentInfo("C# compiler constants cannot be set to explicit values:", CommentCategory.Warning, true));
            messages.Add(CommentKind.DifferentFormatsForEmbeddedResourceNames, new CommentInfo("VB & C# use different formats for embedded resource names. You may need to adjust references to these names:", CommentCategory.Warning, false));
            messages.Add(CommentKind.ConvertedEventHandlerWireups, new CommentInfo("Converted event handler wireups:", CommentCategory.Note, false));
            messages.Add(CommentKind.ConvertedDesignTimeEventHandlerWireups, new CommentInfo("Converted design-time event handler wireups:", CommentCategory.Note, false));
            messages.Add(CommentKind.ConvertedStaticEventHandlerWireups, new CommentInfo("Converted static event handler wireups:", CommentCategory.Note, false));
            messages.Add(CommentKind.EveryFieldInCSharpAnonymousTypeInitializerIsImmutable, new CommentInfo("Every field in a C# anonymous type initializer is immutable:", CommentCategory.Warning, true));
            messages.Add(CommentKind.InstanceDataCannotBeInitializedViaOtherInstanceFields, new CommentInfo("Instance fields or properties cannot be initialized using other instance fields in C#:", CommentCategory.Task, true));
            messages.Add(CommentKind.NumericLabels, new CommentInfo("Numeric labels are not allowed in C#:", CommentCategory.Task, false));
            messages.Add(CommentKind.OverloadedMethodsCreated, new CommentInfo("Overloaded method(s) are created above to convert the following method having optional parameters:", CommentCategory.Note, true));
            messages.Add(CommentKind.BaseClassFinalize, new CommentInfo("The base class Finalize method is automatically called from the destructor:", CommentCategory.Note, false));
            messages.Add(CommentKind.DestructorButNoType, new CommentInfo("This method is a destructor, but no class name was found:", CommentCategory.Task, false));
        }
    }
}
