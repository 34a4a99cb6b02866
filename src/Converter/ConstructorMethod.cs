/*
 * ConstructorMethod describes one method or constructor of a referenced type and rewrites its uses
 * inside converted source text. Each public Convert method first uses CallParser to find and match
 * a call, indexed call, member access or constructor call at a given position, and returns false
 * when nothing matches. ConvertCall, ConvertIndexedCall and ConvertMemberAccess may then correct
 * the casing of the name and pass the span to ClassTranslator.ApplyReturnConversion, using a
 * return type with generics substituted. ConvertConstructorCall and ConvertArguments instead
 * rewrite the argument list: named arguments are reordered, omitted optional values are filled in,
 * arguments are adjusted to parameter types, and ref/out arguments get their keyword, sometimes
 * with a temporary declared before the statement. The cached Translator is shared by all of these
 * paths, and positions passed by ref are kept pointing at the name after each edit.
 */
global using CodeMember = ConstructorMethod;
global using EnumerationTypeInfo = MethodParameter;
using System.Collections.Generic;
using System.Text;
using Mono.Cecil;

internal sealed class ConstructorMethod : MethodContextBase
{
    /// <summary>
    /// Cached return-type translator, built at most once by the Translator getter and left null
    /// when the getter's conditions never hold.
    /// </summary>
    private ClassTranslator _translator;
    private readonly string _accessModifier;
    private readonly string _convertedMethodBody;
    private readonly string _currentNamespace;
    private readonly bool _addedToText;
    /// <summary>
    /// Set once _translator has been built, so later Translator reads reuse it instead of building
    /// a new one.
    /// </summary>
    private bool ShouldCreateConstructor;

    public bool CreatingNoArgConstructor
    {
        get;
    }

    public TypeDefinition TypeDefinition
    {
        get;
    }

    // the member's type is hidden from code (EditorBrowsable Never) or may not be used (Obsolete as an error): the rule sets drop its members
    public bool ShouldRemove
    {
        get
        {
            foreach (CustomAttribute attribute in TypeDefinition.CustomAttributes)
            {
                string attributeName = attribute.AttributeType.FullName;
                // EditorBrowsable counts only with exactly one int argument equal to 1, and
                // Obsolete counts only in its two-argument form with the second argument true;
                // Obsolete with no argument or only a message does not count.
                if (attributeName == "System.ComponentModel.EditorBrowsableAttribute" && attribute.ConstructorArguments.Count == 1 && attribute.ConstructorArguments[0].Value is int state && state == 1
                    || attributeName == "System.ObsoleteAttribute" && attribute.ConstructorArguments.Count == 2 && attribute.ConstructorArguments[1].Value is true)
                {
                    return true;
                }
            }

            // Reached when the type has no attributes or none of them match either rule.
            return false;
        }
    }

    /// <summary>
    /// Keeps only what the lazy Translator needs; every other setting goes to the base context.
    /// </summary>
    public ConstructorMethod(ProjectContext context, string methodData, string accessModifier, bool returnValueUsed,
        bool useAssignmentExpression, TypeDefinition currentType, string currentMethodName,
        string additionalMemberInitializations, int pos, bool useNameofOperator, bool lastParameterHasDefault,
        string convertedMethodBody, string currentNamespace, IReadOnlyList<EnumerationTypeInfo> enumTypeInfoList, int constructorIndex,
        ClassConverter converter, bool containsEnumFlags, bool addedToText, bool changedMethodName, bool createNoArgConstructor, bool initializeOnSeparateLine)
        : base(context, methodData, returnValueUsed, useAssignmentExpression, currentMethodName,
            additionalMemberInitializations, pos, useNameofOperator, lastParameterHasDefault, enumTypeInfoList,
            constructorIndex, converter, containsEnumFlags, changedMethodName, initializeOnSeparateLine)
    {
        _accessModifier = accessModifier;
        _addedToText = addedToText;
        _convertedMethodBody = convertedMethodBody;
        _currentNamespace = currentNamespace;
        CreatingNoArgConstructor = createNoArgConstructor;
        TypeDefinition = currentType;
    }

    public override ClassTranslator Translator
    {
        get
        {
            // The translator is built only for a method with a return type and a non-empty access
            // modifier; otherwise the getter returns whatever _translator holds, which is null if
            // it was never built.
            if (_hasReturnType && !ShouldCreateConstructor && _accessModifier.Length > 0)
            {
                _translator = new ClassTranslator(_accessModifier, _convertedMethodBody, _currentNamespace, false, _converter, _addedToText);
                ShouldCreateConstructor = true;
            }

            return _translator;
        }
    }

    /// <summary>
    /// The cached translator's name, suffix and qualifier are copied into locals, so substitution
    /// through ref never alters it; a new ClassTranslator is returned only when
    /// SubstituteTypeParameters reports that the call's type arguments or qualifier changed the
    /// type.
    /// </summary>
    private ClassTranslator ResolveReturnType(string qualifier, string typeArguments)
    {
        ClassTranslator translator = Translator;
        string typeName = translator.TypeName;
        string typeSuffix = translator.TypeSuffix;
        string typeQualifier = translator.TypeQualifier;

        if (GenericTypeResolver.SubstituteTypeParameters(typeArguments, translator.TypeArguments, qualifier,
                ref typeName, ref typeSuffix, ref typeQualifier, false))
        {
            translator = new ClassTranslator(typeName, typeSuffix, typeQualifier, false, new ClassConverter(), false);
        }

        return translator;
    }

    /// <summary>
    /// pos is moved by the same amount the return conversion moved start: if start goes from 10 to
    /// 16, pos advances by 6 and still points at the method name.
    /// </summary>
    public bool ConvertCall(ref string text, bool isStatement, bool isShared, string callerTypeName, string nameAsWritten, ref int pos)
    {
        string qualifier;
        int start;
        int end;
        string typeArguments;

        // Yields the qualifier before the name, the start and end of the call's span, and any type
        // arguments written explicitly.
        if (CallParser.FindMethodCall(text, _methodName, pos, _signature, out qualifier, out start, out end, out typeArguments))
        {
            // isShared selects CodeOrigin.Framework over CustomAssemblyCode; a match is rejected
            // when OtherOverloadTakesArguments reports true.
            if (CallParser.IsMatchingCall(text, _methodName, pos, Scope.Global, _namespaceName, _typeName, _typeKind, null,
                    qualifier, callerTypeName, _signature, isStatement, isShared ? CodeOrigin.Framework : CodeOrigin.CustomAssemblyCode,
                    _parameters, _isOverloaded, false, false, Translator.UsesTypeParameters) && !OtherOverloadTakesArguments(text, pos))
            {
                // The name as written is overwritten with the declared spelling, replacing exactly
                // _methodName.Length characters, unless the options suppress case changes.
                if (!Options.ConversionOptions.SuppressCaseAdjustments && nameAsWritten != _methodName)
                {
                    text = TextHelper.ReplaceAt(text, pos, _methodName.Length, _methodName);
                }

                // A generic call with parameters but no written type arguments gets type arguments
                // inferred from the text of its argument list.
                if (_signature.IsGeneric && typeArguments.Length == 0 && _signature.MaxParameterCount > 0)
                {
                    typeArguments = TypeHelper.InferTypeHint(BracketMatching.Copyright_LorriVik_g321(text, OperandScanner.Copyright_LorriVik_g2526(text, pos, _methodName, out _)), _parameters);
                }

                // the arguments of a method with parameters come before an index into its result ("Path.GetFileName(p)(0)")
                if (_signature.MaxParameterCount > 0 && _g3115._g3180(text, end) == '(' && BracketMatching._g323(text, end) > -1)
                {
                    // end is set one past the bracket that closes the trailing parentheses, so the
                    // return conversion covers the call together with its index.
                    end = BracketMatching._g323(text, end) + 1;
                }

                ClassTranslator translator = ResolveReturnType(qualifier, typeArguments);
                int originalStart = start;
                bool changed;
                ClassTranslator.ApplyReturnConversion(translator, ref text, ref start, ref end, out changed);
                pos = pos + (start - originalStart);
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Runs only when the method supports indexed calls. Unlike ConvertCall, matching gets no
    /// parameter list and no overload check, and empty parentheses are removed before the return
    /// conversion.
    /// </summary>
    public bool ConvertIndexedCall(ref string text, bool isStatement, bool isShared, string callerTypeName, string nameAsWritten, ref int pos)
    {
        if (!_supportsIndexedCall)
        {
            return false;
        }

        string qualifier;
        int start;
        int end;
        string typeArguments;

        if (CallParser.FindMethodCall(text, _methodName, pos, _signature, out qualifier, out start, out end, out typeArguments))
        {
            if (CallParser.IsMatchingCall(text, _methodName, pos, Scope.Global, _namespaceName, _typeName, _typeKind, null,
                    qualifier, callerTypeName, _signature, isStatement, isShared ? CodeOrigin.Framework : CodeOrigin.CustomAssemblyCode,
                    null, false, false, false, Translator.UsesTypeParameters))
            {
                if (!Options.ConversionOptions.SuppressCaseAdjustments && nameAsWritten != _methodName)
                {
                    text = TextHelper.ReplaceAt(text, pos, _methodName.Length, _methodName);
                }

                // Removing "()" shortens the text, so end is passed by ref to keep the span ending
                // at the call.
                StatementConversion.RemoveEmptyParentheses(ref text, _methodName, pos, ref end);
                ClassTranslator translator = ResolveReturnType(qualifier, typeArguments);
                int originalStart = start;
                bool changed;
                ClassTranslator.ApplyReturnConversion(translator, ref text, ref start, ref end, out changed);
                pos = pos + (start - originalStart);
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Same flow for a member read without parentheses; no type arguments exist, so any
    /// substitution in ResolveReturnType depends on the qualifier alone.
    /// </summary>
    public bool ConvertMemberAccess(ref string text, bool isStatement, bool isShared, string callerTypeName, string nameAsWritten, ref int pos)
    {
        string qualifier;
        int start;
        int end;

        if (CallParser.FindMemberAccess(text, _methodName, pos, out qualifier, out start, out end))
        {
            if (CallParser.IsMatchingMemberAccess(text, _methodName, pos, Scope.Global, _namespaceName, _typeName, _typeKind,
                    null, qualifier, callerTypeName, isStatement, isShared ? CodeOrigin.Framework : CodeOrigin.CustomAssemblyCode,
                    Translator.IsArray))
            {
                if (!Options.ConversionOptions.SuppressCaseAdjustments && nameAsWritten != _methodName)
                {
                    text = TextHelper.ReplaceAt(text, pos, _methodName.Length, _methodName);
                }

                ClassTranslator translator = ResolveReturnType(qualifier, "");
                int originalStart = start;
                bool changed;
                ClassTranslator.ApplyReturnConversion(translator, ref text, ref start, ref end, out changed);
                pos = pos + (start - originalStart);
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Applies only when SameType reports that the constructed type is this member's type. Empty
    /// argument text returns false here even for a parameterless signature.
    /// </summary>
    public bool ConvertConstructorCall(ref string text, int pos, string typeName, int argumentsPos, StringBuilder declarations,
        List<string> lines, int lineIndex, ref bool insertedLine, bool insideExpression, StatementContext context)
    {
        if (_g2142.SameType(typeName, _typeName))
        {
            string arguments = BracketMatching.Copyright_LorriVik_g321(text, argumentsPos);

            if (arguments.Length > 0)
            {
                // Commas inside brackets are not counted, so "a, f(b, c)" counts as 2 arguments;
                // the count must lie between RequiredParameterCount and MaxParameterCount.
                int argumentCount = SplitHelper.SplitOutsideBrackets(arguments, ',', false).Length;

                if (argumentCount <= _signature.MaxParameterCount && !(argumentCount < _signature.RequiredParameterCount) &&
                    ConvertArgumentList(ref text, "", true, pos, declarations, lines, lineIndex, ref insertedLine, insideExpression, context))
                {
                    return true;
                }
            }
        }

        return false;
    }

    public bool ConvertArguments(ref string text, int pos, string callerTypeName, bool isStatement, StringBuilder declarations,
        List<string> lines, int lineIndex, bool isShared, ref bool insertedLine, bool insideExpression, StatementContext context)
    {
        string qualifier;
        int start;
        int end;
        string typeArguments;

        if (CallParser.FindMethodCall(text, _methodName, pos, _signature, out qualifier, out start, out end, out typeArguments))
        {
            if (CallParser.IsMatchingCall(text, _methodName, pos, Scope.Global, _namespaceName, _typeName, _typeKind, null,
                    qualifier, callerTypeName, _signature, isStatement, isShared ? CodeOrigin.Framework : CodeOrigin.CustomAssemblyCode,
                    _parameters, _isOverloaded, false, false, _signature.IsGeneric && Translator != null && Translator.UsesTypeParameters))
            {
                // An unqualified call is left unchanged here.
                if (qualifier.Length == 0)
                {
                    return false;
                }

                if (ConvertArgumentList(ref text, qualifier, false, pos, declarations, lines, lineIndex, ref insertedLine, insideExpression, context))
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Shared by both argument paths: it locates the parentheses, normalises named arguments, fills
    /// omitted optional values, adjusts each argument and handles ref/out, then writes the list
    /// back and corrects the casing of the name. It returns true once the list has been parsed,
    /// even if nothing changed.
    /// </summary>
    private bool ConvertArgumentList(ref string text, string qualifier, bool isConstructorCall, int pos, StringBuilder declarations,
        List<string> lines, int lineIndex, ref bool insertedLine, bool insideExpression, StatementContext context)
    {
        string name;

        if (isConstructorCall)
        {
            name = _constructorName;
        }
        else
        {
            name = _methodName;
        }

        // Without parameter information no argument can be matched to a type.
        if (_parameters == null)
        {
            return false;
        }

        string typeArguments;
        int openParenPos = OperandScanner.Copyright_LorriVik_g2526(text, pos, name, out typeArguments);

        if (openParenPos == -1)
        {
            return false;
        }

        // Kept so that exits after a failed overload or optional-argument check can restore the
        // text.
        string originalText = text;
        string arguments = BracketMatching.Copyright_LorriVik_g321(text, openParenPos);
        // The length of the argument text as written; the write-back replaces exactly this many
        // characters even though the arguments are rebuilt.
        int argumentsLength = arguments.Length;
        List<int> argumentOrder;
        bool reorderFailed;
        // Named arguments are rewritten into positional order, and argumentOrder records where
        // each written argument went so the named form can be rebuilt later.
        bool reordered = ArgumentHelper.ReorderNamedArguments(ref arguments, _signature.MaxParameterCount, _parameters,
            out argumentOrder, out reorderFailed);

        if (reorderFailed)
        {
            return false;
        }

        string[] argumentList;

        // Blank argument text such as "( )" gives a null list; if the list is still null after the
        // optional-argument step, the method returns false.
        if (arguments.Trim().Length > 0)
        {
            argumentList = SplitHelper.SplitOutsideBrackets(arguments, ',', false);

            for (int index = 0; index < argumentList.Length; index++)
            {
                argumentList[index] = argumentList[index].Trim();
            }
        }
        else
        {
            argumentList = null;
        }

        // arguments that may be meant for another overload keep their values as written; their 'ref'/'out' all overloads tell
        bool ambiguous = _isOverloaded && _signature.MaxParameterCount > 0 && argumentList != null &&
            OverloadHelper.IsAmbiguous(argumentList, _signature, _parameters);
        if (ambiguous && !PassesSameByRefArguments(argumentList.Length))
        {
            text = originalText;
            return false;
        }

        bool changed = false;
        bool addedOptionalArguments = false;

        // Only signatures with optional parameters can have omitted arguments to fill in.
        if (_signature.MaxParameterCount > _signature.RequiredParameterCount)
        {
            bool optionalFailed;
            ArgumentHelper.FillOmittedArguments(_parameters, argumentList, ref changed, out optionalFailed);

            if (optionalFailed)
            {
                text = originalText;
                return false;
            }

            if (changed)
            {
                addedOptionalArguments = true;
            }
        }

        if (argumentList == null)
        {
            return false;
        }

        bool declaredTemporary = false;

        // The loop runs when arguments were written, or when only filled-in optional values exist.
        if (arguments.Length > 0 || addedOptionalArguments)
        {
            for (int index = 0; index < argumentList.Length; index++)
            {
                ArgumentConverter converter;
                string typeName;
                string typeSuffix;
                string typeQualifier;

                // Arguments at or after RequiredParameterCount all use the type of the param-array
                // parameter and skip the rest of the loop, so they never get ref/out handling. For
                // example, with one required parameter, the arguments "a, b, c" convert b and c
                // with _parameters[1].
                if (_signature.HasParamArray)
                {
                    bool isDeclaration = false;
                    string declaredName;
                    string declaredType;
                    string declaredInitializer;

                    // A lone last argument in the param-array position is left as written when
                    // _g2770._g143 succeeds on it with a non-empty initializer.
                    if (index == _signature.RequiredParameterCount && index == argumentList.Length - 1 &&
                        _g2770._g143(argumentList[index], out declaredName, out declaredType, out declaredInitializer, false, false) &&
                        declaredInitializer.Length > 0)
                    {
                        isDeclaration = true;
                    }

                    if (index >= _signature.RequiredParameterCount)
                    {
                        ParameterInfo paramArrayParameter = _parameters[_signature.RequiredParameterCount];

                        if (isDeclaration || argumentList[index] == null ||
                            !new ArgumentConverter(paramArrayParameter.TypeName, paramArrayParameter.TypeSuffix, "").AdjustValue(ref argumentList[index], false))
                        {
                            continue;
                        }

                        changed = true;
                        continue;
                    }
                }

                ParameterInfo parameter = _parameters[index];
                typeName = parameter.TypeName;
                typeSuffix = parameter.TypeSuffix;
                typeQualifier = parameter.TypeQualifier;

                // A generic parameter gets a converter for its substituted type; otherwise the
                // parameter's own converter is used.
                if (GenericTypeResolver.SubstituteTypeParameters(typeArguments, parameter.TypeArguments, qualifier,
                        ref typeName, ref typeSuffix, ref typeQualifier, false))
                {
                    converter = new ArgumentConverter(typeName, typeSuffix, typeQualifier);
                }
                else
                {
                    converter = parameter.Converter;
                }

                // ref/out arguments are never adjusted in place, because their text must stay an
                // assignable expression for ConvertByRefArgument.
                if (converter != null && argumentList[index] != null && !parameter.IsByRef && !parameter.IsOut && !ambiguous &&
                    converter.AdjustValue(ref argumentList[index], false, _isOverloaded))
                {
                    changed = true;
                }

                if (parameter.IsByRef || parameter.IsOut)
                {
                    bool movedText;
                    ConvertByRefArgument(ref text, parameter.Name, typeName, typeSuffix, typeQualifier, ref argumentList[index],
                        parameter.IsByRef, parameter.IsOut, declarations, lines, lineIndex, ref changed, out declaredTemporary,
                        out movedText, ref insertedLine, insideExpression, parameter.TypeArguments);

                    if (declaredTemporary)
                    {
                        context._g4417.Increment();

                        if (context._g4419)
                        {
                            context._g4420.SwitchBranch(true);
                            context._g4420.EnterBlock(true);
                        }
                    }

                    // Inserted declarations or moved text shift positions, so pos is found again
                    // as the first occurrence of the name in the whole text, and the argument
                    // position is found again from there; losing the name aborts the method.
                    if (declaredTemporary || movedText)
                    {
                        pos = SplitHelper.IndexOfWord(text, name, 0, false);

                        if (pos == -1)
                        {
                            return false;
                        }

                        openParenPos = OperandScanner.Copyright_LorriVik_g2526(text, pos, name, out _);
                    }
                }
            }
        }

        if (changed)
        {
            string joinedArguments = "";

            for (int index = 0; index < argumentList.Length; index++)
            {
                joinedArguments += argumentList[index];

                if (index < argumentList.Length - 1)
                {
                    joinedArguments += ", ";
                }
            }

            // Named form is rebuilt: -1 marks a positional argument, taken from the same index,
            // and any other entry is a parameter index emitted as "name: value". For example,
            // "f(1, count: x)" with parameters (start, count) has order [-1, 1] and becomes "1,
            // count: x'".
            if (reordered && argumentOrder != null)
            {
                // The joined list is split again on top-level commas, so each index maps back to
                // one converted argument.
                string[] convertedArguments = SplitHelper.SplitOutsideBrackets(joinedArguments, ',', false);
                joinedArguments = "";

                for (int index = 0; index < argumentOrder.Count; index++)
                {
                    int parameterIndex = argumentOrder[index];
                    bool isNamed = !(parameterIndex == -1);

                    if (index > 0)
                    {
                        joinedArguments += ", ";
                    }

                    if (isNamed)
                    {
                        joinedArguments = joinedArguments + _parameters[parameterIndex].Name + ": " + convertedArguments[parameterIndex].Trim();
                    }
                    else
                    {
                        joinedArguments += convertedArguments[index].Trim();
                    }
                }
            }

            // The new list goes right after the opening parenthesis, replacing the original
            // argument text.
            text = TextHelper.ReplaceAt(text, openParenPos + 1, argumentsLength, joinedArguments);

            // The name's casing is corrected when the exact spelling is not at pos; for
            // constructor calls, String and Decimal keep the spelling as written.
            if (TextHelper.FindExact(text, name, pos) != pos)
            {
                if (isConstructorCall)
                {
                    if (name != "String" && name != "Decimal")
                    {
                        text = TextHelper.ReplaceAt(text, pos, name.Length, name);
                    }
                }
                else
                {
                    text = TextHelper.ReplaceAt(text, pos, name.Length, name);
                }
            }
        }

        return true;
    }

    /// <summary>
    /// Prefixes the argument with ref or out. When the analysis asks for a temporary, it declares
    /// one before the statement, passes it instead of the argument and can assign it back
    /// afterwards.
    /// </summary>
    private void ConvertByRefArgument(ref string text, string parameterName, string typeName, string typeSuffix, string typeQualifier,
        ref string argument, bool isByRef, bool isOut, StringBuilder declarations, List<string> lines, int lineIndex,
        ref bool changed, out bool declaredTemporary, out bool movedText, ref bool insertedLine, bool insideExpression,
        ClassConverter typeArguments)
    {
        declaredTemporary = false;
        movedText = false;
        string originalArgument = argument;

        // When _g3575 accepts the argument, it is returned untouched and changed is not set.
        if (_g3569._g3575(argument))
        {
            return;
        }

        bool isCall;
        bool needsTemporary;
        bool needsWriteBack;
        bool isProperty;
        InsertionPoint insertionPoint;
        _g3569._g3632(text, originalArgument, out isCall, out needsTemporary, out needsWriteBack, out isProperty,
            out insertionPoint, insideExpression);

        if (needsTemporary)
        {
            // A call passed as the argument loses its trailing "()", so "GetValue()" becomes
            // "GetValue" before it is used in the declaration.
            if (isCall && TextHelper.EndsWith(argument, "()"))
            {
                argument = argument.Substring(0, argument.Length - "()".Length);
            }

            string suffix = GenericTypeResolver.NormalizeSuffix(typeSuffix);
            string qualifierType = OperandScanner._g2563(typeQualifier);
            string temporaryName;
            string declaration;

            // A ref temporary is declared with the argument as its starting value; an out
            // temporary is declared without one.
            if (isByRef)
            {
                StatementConversion.BuildFieldDeclaration(typeName, suffix, qualifierType, argument.Trim(), isProperty, typeArguments,
                    out declaration, out temporaryName);
            }
            else
            {
                StatementConversion.BuildUninitializedFieldDeclaration(typeName, suffix, qualifierType, out declaration, out temporaryName);
            }

            string formattedDeclaration = _g4383.ConvertFragment(declaration, true, null, false);
            // The call now passes the temporary; the formatted declaration goes before the
            // insertion point, and declaredTemporary reports whether it was placed.
            argument = temporaryName;
            StatementHelper.InsertBefore(ref text, insertionPoint, declarations, formattedDeclaration, lines, lineIndex,
                ref insertedLine, out declaredTemporary, "");

            if (needsWriteBack)
            {
                // The write-back "original = temporary" goes after the insertion point, so the
                // value the callee stored reaches the original target.
                StatementHelper.InsertAfter(ref text, insertionPoint, lines, lineIndex, originalArgument + " = " + temporaryName,
                    ref movedText, true);
            }
        }

        if (isByRef)
        {
            argument = "ref " + argument.Trim();
        }
        else
        {
            argument = "out " + argument.Trim();
        }

        // Every path past the early return changes the argument, at least by adding the ref or out
        // keyword.
        changed = true;
    }
}
