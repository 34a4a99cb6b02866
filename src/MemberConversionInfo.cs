/*
 * Holds what the converter knows about one declared property, method, function or constructor, and
 * rewrites references to that member inside one line of expression text. Instances come from the
 * constructor or from FromPropertyDeclaration and FromMethodDeclaration. They are copied per
 * containing type by ForContainingType and linked through AddOverload and
 * MarkParameterlessNamesakes, whose results the overload and namesake checks read during
 * rewriting. Each entry point finds a candidate with ReferenceMatcher.TryLocate, accepts it with
 * ReferenceMatcher.IsMatch and hands it to ConvertOccurrence. ConvertOccurrence edits the string
 * through ref parameters and keeps pos, nextPos and closeParenPos pointing into the changed text.
 * ConvertArguments rewrites the argument list and may place temporaries before and assignments
 * after the statement.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Apart from the readonly fields and get-only properties, state is mutable after construction, so
/// copies are made with Clone or ForContainingType rather than by sharing one instance between
/// types.
/// </summary>
internal sealed class MemberConversionInfo {
    /// <summary>
    /// Set only for properties. When true, ConvertClassLevelReferences also rewrites occurrences of
    /// the name with a leading underscore as backing-field references.
    /// </summary>
    private readonly bool matchBackingField;
    /// <summary>
    /// Set only for properties. When true, ConvertOccurrence emits get_/set_ accessor calls instead
    /// of reshaping the property reference.
    /// </summary>
    private readonly bool convertToAccessors;
    /// <summary>
    /// Not readonly because MarkParameterlessNamesakes sets it after construction. Its value is
    /// passed to every ReferenceMatcher.IsMatch call.
    /// </summary>
    private bool hasParameterizedNamesake;
    /// <summary>
    /// Filled by AddOverload and read only by IsForAnotherOverload. Clone does not replace it, so a
    /// copy and its source share the same list object.
    /// </summary>
    private readonly List<MemberConversionInfo> overloads = new List<MemberConversionInfo>();
    public bool IsNested { get; }
    public bool IsGenerated { get; }
    /// <summary>
    /// HasGetter and HasSetter stay false unless the constructor is told the member is a property.
    /// </summary>
    public bool HasGetter	{ get; }
    public bool HasSetter { get; }
    /// <summary>
    /// Set only for properties. When true, TryConvertAt and ConvertAllOccurrences leave the
    /// expression untouched.
    /// </summary>
    public bool SuppressReferenceUpdates { get; }
    public bool IsImplementation { get; }
    /// <summary>
    /// Empty when ignoreRootNamespace is true, which both factory methods pass. Otherwise it is the
    /// trimmed global root namespace.
    /// </summary>
    public string RootNamespace	{ get; }
    public bool IsPublic	{ get; }
    public bool IsModuleMember	{ get; }
    public MemberSignature Signature { get; }
    /// <summary>
    /// May be null: properties get null, and so do methods whose declaration has no parameter list.
    /// Argument rewriting and the overload check are skipped when it is null.
    /// </summary>
    public IReadOnlyList<ParameterDescriptor> Parameters	{ get; private set; }
    /// <summary>
    /// IsResolved and IsAmbiguous are passed to ReferenceMatcher.IsMatch. Resolving clears
    /// ambiguity, but marking ambiguous does not clear IsResolved.
    /// </summary>
    public bool IsResolved	{ get; private set; }
    public bool IsAmbiguous	{ get; private set; }
    /// <summary>
    /// Each factory method seeds it with the declaration's containing namespace, and
    /// ForContainingType appends one scope name per copy.
    /// </summary>
    public List<string> ScopeNames	{ get; private set; } = new List<string>();
    /// <summary>
    /// Null when no type name was given, as for methods that are not functions. HasDataType tests
    /// for this.
    /// </summary>
    public TypeReference DataType	{ get; private set; }
    public string ContainingTypeName	{ get; private set; }
    public string ContainingNamespace	{ get; private set; }
    /// <summary>
    /// Initialised from TypeContext._g3835 at construction, then overwritten by ForContainingType
    /// and Rename.
    /// </summary>
    public int ContainingTypeArity	{ get; private set; }
    public MemberConversionKind ConversionKind	{ get; private set; }
    /// <summary>
    /// When non-empty, ConvertOccurrence replaces the matched name with this text for every member
    /// except constructors. Both factory methods pass an empty string.
    /// </summary>
    public string NewName	{ get; private set; }

    public MemberConversionInfo(string memberName, string containingTypeName, string containingNamespace, string typeName, string typeGenericArgs, string typeArrayBounds, bool isPublic, bool isModuleMember, bool isProperty, bool isFunction, bool isConstructor, bool isOverloads,
        string newName, MemberConversionKind conversionKind, bool isShadows, bool isOverrides, bool isImplementation, bool hasGetter, bool hasSetter, bool convertToAccessorMethods, bool suppressReferenceUpdates, bool matchUnderscoreName, int parameterCount, int requiredParameterCount, IReadOnlyList<ParameterDescriptor> parameters, bool isShared, bool typeIsResolvable, bool isNested, bool isGenerated, bool ignoreRootNamespace, bool isExtension) {
        // Shadows, Overrides and Overloads are folded into one flag, so the signature only records
        // that the member hides or overloads something, not which modifier was used.
        var hidesBase = isShadows || isOverrides || isOverloads;
        Parameters = parameters;
        Signature = new MemberSignature(memberName, isFunction, isConstructor, isProperty, parameterCount, requiredParameterCount, hidesBase, isShared, isExtension);
        RootNamespace = ignoreRootNamespace ? "" : GlobalData.Instance.RootNamespace.Trim();
        IsPublic = isPublic;
        IsModuleMember = isModuleMember;
        ContainingTypeArity = TypeContext._g3835.Copyright_LorriVik_g2346;
        ContainingTypeName = containingTypeName;
        ContainingNamespace = containingNamespace;
        IsNested = isNested;
        IsGenerated = isGenerated;

        // Getter and setter flags, accessor conversion, reference suppression and backing-field
        // matching apply to properties only. For other members the arguments are ignored and the
        // defaults stay false.
        if (isProperty) {
            HasSetter = hasSetter;
            HasGetter = hasGetter;
        }
        IsImplementation = isImplementation;
        ConversionKind = conversionKind;
        NewName = newName;
        if (isProperty) {
            convertToAccessors = convertToAccessorMethods;
            SuppressReferenceUpdates = suppressReferenceUpdates;
            matchBackingField = matchUnderscoreName;
        }
        // An empty typeName leaves DataType null. The TypeKey is built from the name and generic
        // arguments only, without array bounds.
        if (typeName.Length > 0) {
            DataType = new TypeReference(typeName, typeGenericArgs, typeArrayBounds, false, new TypeKey(typeName, typeGenericArgs), typeIsResolvable);
        }
    }

    public MemberConversionInfo Clone {
        get {
            // MemberwiseClone copies fields shallowly. Only Parameters and ScopeNames are
            // reassigned here, so the other references, such as overloads, Signature and DataType,
            // still point at the source's objects.
            var copy = (MemberConversionInfo)MemberwiseClone();
            // Each parameter descriptor is passed through its Clone selector.
            copy.Parameters = _g898._g717<ParameterDescriptor>(Parameters, c => c.Clone);
            copy.ScopeNames = _g898._g717<string>(ScopeNames, null);
            return copy;
        }
    }

    public bool HasDataType => DataType != null;

    /// <summary>
    /// Resolution wins over any earlier ambiguity mark.
    /// </summary>
    public void MarkResolved() {
        IsResolved = true;
        IsAmbiguous = false;
    }

    public void MarkAmbiguous() {
        IsAmbiguous = true;
    }

    /// <summary>
    /// No duplicate or self check is made. Every added entry is scanned by IsForAnotherOverload.
    /// </summary>
    public void AddOverload(MemberConversionInfo other) {
        overloads.Add(other);
    }

    // VB calls the overload whose parameters take the arguments as they are (OverloadHelper.IsAmbiguous false) over one they
    // fit only converted or without its optional parameters: this one's parameters must then not shape them
    private bool IsForAnotherOverload(string args) {
        // Arguments are split only at commas outside brackets, so "F(a, b), c" gives two
        // arguments, "F(a, b)" and "c". The pieces are trimmed before comparison.
        var argsArray = TextSearch.SplitOutsideBrackets(args, ',', false);
        for (var a = 0; a < argsArray.Length; a++) {
            argsArray[a] = argsArray[a].Trim();
        }
        // True only when this overload cannot take the arguments as written and a registered
        // overload with a parameter list, accepting this argument count, can take them as written.
        // With no registered overloads the result is always false.
        return OverloadHelper.IsAmbiguous(argsArray, Signature, Parameters) && overloads.Exists(other => other.Parameters != null && other.Signature.Accepts(argsArray.Length) && !OverloadHelper.IsAmbiguous(argsArray, other.Signature, other.Parameters));
    }

    /// <summary>
    /// Returns a rebound copy; the source's containing type fields are not changed. The scope name
    /// is added to the copy's own ScopeNames after Clone reassigned that list.
    /// </summary>
    public static MemberConversionInfo ForContainingType(MemberConversionInfo source, string typeName, int typeArity, string typeNamespace, string scopeName) {
        var copy = source.Clone;
        copy.ScopeNames.Add(scopeName);
        copy.ContainingTypeName = typeName;
        copy.ContainingNamespace = typeNamespace;
        copy.ContainingTypeArity = typeArity;
        return copy;
    }

    /// <summary>
    /// An unresolved return type forces typeIsResolvable to false. The property gets no parameters,
    /// is not public, does not convert to accessors, and ignores the root namespace.
    /// </summary>
    public static MemberConversionInfo FromPropertyDeclaration(MemberDeclaration declaration, string typeName, bool typeIsResolvable) {
        declaration.GetReturnType(out string returnTypeName, out string returnGenericArgs, out string returnArrayBounds, out bool isUnresolved);
        if (isUnresolved) {
            typeIsResolvable = false;
        }
        // The object initializer "ScopeNames = { ... }" calls Add on the list created by the field
        // initializer; it does not replace that list.
        return new MemberConversionInfo(declaration.Name, typeName, TypeContext._g3835._g2372, returnTypeName, returnGenericArgs, returnArrayBounds, false, declaration.IsModuleMember, true, false, false, declaration.IsOverloads, "", MemberConversionKind.None, false, false, false, declaration.HasGetter, declaration.HasSetter, false, false, false, 0, 0, null, false, typeIsResolvable, false, false, true, false){ScopeNames = { declaration.ContainingNamespace }};
    }

    /// <summary>
    /// Functions take their return type from the declaration. Other methods get empty type strings,
    /// which leaves DataType null.
    /// </summary>
    public static MemberConversionInfo FromMethodDeclaration(MemberDeclaration declaration, string typeName, bool typeIsResolvable) {
        string returnTypeName, returnGenericArgs, returnArrayBounds;
        // Only a function's return type can be unresolved, so only then can typeIsResolvable be
        // forced to false.
        if (declaration.Signature.IsFunction) {
            declaration.GetReturnType(out returnTypeName, out returnGenericArgs, out returnArrayBounds, out var isUnresolved);
            if (isUnresolved) {
                typeIsResolvable = false;
            }
        } else {
            returnTypeName = "";
            returnGenericArgs = "";
            returnArrayBounds = "";
        }

        // Descriptors are cloned and then reset, so resetting never alters the declaration's own
        // parameter objects. A null declaration list stays null rather than becoming empty.
        List<ParameterDescriptor> parameters;
        if (declaration.Parameters == null) {
            parameters = null;
        } else {
            parameters = new List<ParameterDescriptor>();
            foreach (ParameterDescriptor parameter in declaration.Parameters) {
                var copy = parameter.Clone;
                parameters.Add(copy);
                // Reset runs on the same object already added to the list, so calling it after Add
                // has the same effect as calling it before.
                copy.Reset();
            }
        }
        return new MemberConversionInfo(declaration.Name, typeName, TypeContext._g3835._g2372, returnTypeName, returnGenericArgs, returnArrayBounds, false, declaration.IsModuleMember, false, declaration.Signature.IsFunction, false, declaration.IsOverloads, "", MemberConversionKind.None, false, false, false, false, false, false, false, false, declaration.Signature.ParameterCount, declaration.Signature.RequiredParameterCount, parameters, false, typeIsResolvable, false, false, true, declaration.Signature.IsExtension){ScopeNames = { declaration.ContainingNamespace }};
    }

    public void Rename(string newMemberName, string newTypeName, string qualifiedTypeName) {
        // The arity is recounted from the qualified type name. An empty name means no containing
        // type parameters, giving 0.
        ContainingTypeArity = qualifiedTypeName.Length > 0 ? TypeHelper.CountTypeParameters(qualifiedTypeName) : 0;
        Signature.Rename(newMemberName, newTypeName);
    }

    /// <summary>
    /// Works in two directions. If nd has no parameters, it is flagged when any member in context
    /// with the same name has parameters. Otherwise, the first parameterless member in context with
    /// nd's name is flagged and the scan stops. Example: with Item() in context and nd being
    /// Item(i), Item() gets the flag. Entries with zero or negative parameter counts never flag a
    /// parameterless nd.
    /// </summary>
    public static void MarkParameterlessNamesakes(IReadOnlyList<MemberConversionInfo> context, MemberConversionInfo nd) {
        foreach (MemberConversionInfo c in context) {
            if (nd.Signature.ParameterCount == 0) {
                if (nd.hasParameterizedNamesake || c.Signature.ParameterCount <= 0 || c.Signature.Name != nd.Signature.Name) {
                    continue;
                }
                nd.hasParameterizedNamesake = true;
                break;
            }
            if (c.Signature.ParameterCount == 0 && c.Signature.Name == nd.Signature.Name) {
                c.hasParameterizedNamesake = true;
                break;
            }
        }
    }

    /// <summary>
    /// Converts only the occurrence at pos, at global scope. Constructors, suppressed members and
    /// members with no containing type name are never converted here. ConvertOccurrence runs only
    /// after both TryLocate and IsMatch succeed.
    /// </summary>
    public bool TryConvertAt(ref string expression, ref int pos, _g4383 context, bool isInConstructor, System.Text.StringBuilder bldr, string ownerName, List<string> removedStrings, int lineIndex, bool isExpression, ref bool hasNewTypeNames, bool inLambda) {
        if (!Signature.IsConstructor && !SuppressReferenceUpdates && ContainingTypeName.Length > 0 && ReferenceMatcher.TryLocate(expression, Signature.Name, pos, Signature, out string qualifier, out int closeParenPos, out int nextPos, out string typeHint)) {
            if (ReferenceMatcher.IsMatch(expression, Signature.Name, pos, Scope.Global, Signature.IsShared, ContainingNamespace, ContainingTypeArity, ScopeNames, qualifier, ownerName, Signature, isExpression, CodeOrigin.UserCode, Parameters, IsResolved, IsAmbiguous, hasParameterizedNamesake, DataType != null && DataType.IsStructure) && ConvertOccurrence(ref expression, context, ref closeParenPos, ref pos, ref nextPos, Signature.Name, qualifier, typeHint, bldr, removedStrings, lineIndex, ref hasNewTypeNames, inLambda, false, isInConstructor, ownerName)) {
                // A property whose DataType is a structure returns false even after
                // ConvertOccurrence has already edited the expression.
                if (!Signature.IsProperty || !DataType.IsStructure) {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// First rewrites the plain name. For a property with backing-field matching it then rewrites
    /// "_Name" with isBackingField set, which removes the underscore and adds a qualifier.
    /// </summary>
    public void ConvertClassLevelReferences(ref string expression, _g4383 context, bool isInConstructor, System.Text.StringBuilder bldr, string ownerName, List<string> removedStrings, int lineIndex, bool isExpression, ref bool hasNewTypeNames, bool inLambda) {
        ConvertAllOccurrences(ref expression, context, isInConstructor, Signature.Name, Scope.ClassLevel, ownerName, isExpression, bldr, removedStrings, lineIndex, false, ref hasNewTypeNames, inLambda);
        if (matchBackingField) {
            ConvertAllOccurrences(ref expression, context, isInConstructor, "_" + Signature.Name, Scope.ClassLevel, ownerName, isExpression, bldr, removedStrings, lineIndex, true, ref hasNewTypeNames, inLambda);
        }
    }

    /// <summary>
    /// Constructors are left alone. Shared members are matched at class level against ownerName.
    /// Instance members are matched at global scope against moduleName, and only when public or
    /// module members; other instance members are not touched here.
    /// </summary>
    public void ConvertReferences(ref string expression, string ownerName, _g4383 context, bool isInConstructor, System.Text.StringBuilder bldr, string moduleName, List<string> removedStrings, int lineIndex, bool isExpression, ref bool hasNewTypeNames, bool inLambda) {
        if (Signature.IsConstructor) {
            return;
        }

        if (Signature.IsShared) {
            ConvertAllOccurrences(ref expression, context, isInConstructor, Signature.Name, Scope.ClassLevel, ownerName, isExpression, bldr, removedStrings, lineIndex, false, ref hasNewTypeNames, inLambda);
        } else {
            if (IsPublic || IsModuleMember) {
                ConvertAllOccurrences(ref expression, context, isInConstructor, Signature.Name, Scope.Global, moduleName, isExpression, bldr, removedStrings, lineIndex, false, ref hasNewTypeNames, inLambda);
            }
        }
    }

    /// <summary>
    /// Uses the keyword "this" as the name to locate and match against this member's signature at
    /// class scope, passing false for the structure flag.
    /// </summary>
    public bool TryConvertThisCall(ref string expression, int pos, _g4383 context, bool isInConstructor, System.Text.StringBuilder bldr, string ownerName, List<string> removedStrings, int lineIndex, bool isExpression, ref bool hasNewTypeNames, bool inLambda) {
        if (ReferenceMatcher.TryLocate(expression, "this", pos, Signature, out var qualifier, out var closeParenPos, out var nextPos, out var typeHint) && ReferenceMatcher.IsMatch(expression, "this", pos, Scope.ClassLevel, Signature.IsShared, ContainingNamespace, ContainingTypeArity, ScopeNames, qualifier, ownerName, Signature, isExpression, CodeOrigin.UserCode, Parameters, IsResolved, IsAmbiguous, hasParameterizedNamesake, false) && ConvertOccurrence(ref expression, context, ref closeParenPos, ref pos, ref nextPos, "this", qualifier, typeHint, bldr, removedStrings, lineIndex, ref hasNewTypeNames, inLambda, false, isInConstructor, ownerName)) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// The base keyword is considered only when this member's containing namespace equals
    /// baseNamespace. Otherwise the method returns false without searching.
    /// </summary>
    public bool TryConvertBaseCall(ref string expression, int pos, _g4383 context, bool isInConstructor, System.Text.StringBuilder bldr, string baseNamespace, string ownerName, List<string> removedStrings, int lineIndex, bool isExpression, ref bool hasNewTypeNames, bool inLambda) {
        if (ContainingNamespace == baseNamespace && ReferenceMatcher.TryLocate(expression, "base", pos, Signature, out var qualifier, out var closeParenPos, out var nextPos, out var typeHint) && ReferenceMatcher.IsMatch(expression, "base", pos, Scope.ClassLevel, Signature.IsShared, ContainingNamespace, ContainingTypeArity, ScopeNames, qualifier, ownerName, Signature, isExpression, CodeOrigin.UserCode, Parameters, IsResolved, IsAmbiguous, hasParameterizedNamesake, false) && ConvertOccurrence(ref expression, context, ref closeParenPos, ref pos, ref nextPos, "base", qualifier, typeHint, bldr, removedStrings, lineIndex, ref hasNewTypeNames, inLambda, false, isInConstructor, ownerName)) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Only constructors with a containing type qualify. The symbol is found as a word from
    /// symbolIdx, and that index is then used as the occurrence position.
    /// </summary>
    public bool TryConvertConstructorCall(ref string expression, _g4383 context, string symbol, int symbolIdx, bool isInConstructor, System.Text.StringBuilder bldr, string ownerName, List<string> removedStrings, int lineIndex, bool isExpression, ref bool hasNewTypeNames, bool inLambda) {
        if (Signature.IsConstructor && ContainingTypeName.Length > 0) {
            var idx = TextSearch.IndexOfWord(expression, symbol, symbolIdx, true);
            if (ReferenceMatcher.TryLocate(expression, symbol, idx, Signature, out var qualifier, out var closeParenPos, out var nextPos, out var typeHint) && ReferenceMatcher.IsMatch(expression, symbol, idx, Scope.ClassLevel, Signature.IsShared, ContainingNamespace, ContainingTypeArity, ScopeNames, qualifier, ownerName, Signature, isExpression, CodeOrigin.UserCode, Parameters, IsResolved, IsAmbiguous, hasParameterizedNamesake, false) && ConvertOccurrence(ref expression, context, ref closeParenPos, ref idx, ref nextPos, symbol, qualifier, typeHint, bldr, removedStrings, lineIndex, ref hasNewTypeNames, inLambda, false, isInConstructor, ownerName)) {
                return true;
            }
        }
        return false;
    }

    public void ConvertAllOccurrences(ref string expression, _g4383 context, bool isInConstructor, string name, Scope scope, string ownerName, bool isExpression, System.Text.StringBuilder bldr, List<string> removedStrings, int lineIndex, bool isBackingField, ref bool hasNewTypeNames, bool inLambda) {
        // A member that requires arguments cannot be called in an expression without any "(", so
        // that case exits before searching.
        if (SuppressReferenceUpdates) {
            return;
        }

        if (Signature.RequiredParameterCount > 0 && expression.IndexOf('(') == -1) {
            return;
        }

        // Starting at -1 makes the first search begin at index 0. Each following search begins one
        // past pos as ConvertOccurrence leaves it, so text inserted before that point is not
        // scanned again.
        var pos = -1;
        var exactMatch = NameRules.RequiresExactMatch(name);
        while ((pos = TextSearch.IndexOfWord(expression, name, pos + 1, exactMatch)) > -1) {
            // Cancellation is checked once per occurrence found, so a long line stops between
            // rewrites rather than in the middle of one.
            if (App.IsCancelled) {
                return;
            }

            if (ReferenceMatcher.TryLocate(expression, name, pos, Signature, out var qualifier, out var closeParenPos, out var nextPos, out var typeHint) && ReferenceMatcher.IsMatch(expression, name, pos, scope, Signature.IsShared, ContainingNamespace, ContainingTypeArity, ScopeNames, qualifier, ownerName, Signature, isExpression, CodeOrigin.UserCode, Parameters, IsResolved, IsAmbiguous, hasParameterizedNamesake, DataType != null && DataType.IsStructure)) {
                ConvertOccurrence(ref expression, context, ref closeParenPos, ref pos, ref nextPos, name, qualifier, typeHint, bldr, removedStrings, lineIndex, ref hasNewTypeNames, inLambda, isBackingField, isInConstructor, ownerName);
            }
        }
    }

    /// <summary>
    /// Stages run in order: reshape the reference; for members with parameters, convert the
    /// argument list and apply accessor names; convert the return type; fix spelling; apply
    /// NewName; handle the backing field. It returns false when no argument list is found, its
    /// closing parenthesis is missing, another overload fits better, or argument conversion fails.
    /// Earlier stages may already have edited the expression when it returns false.
    /// </summary>
    public bool ConvertOccurrence(ref string expression, _g4383 context, ref int closeParenPos, ref int pos, ref int nextPos, string memberName, string qualifier, string typeHint, System.Text.StringBuilder bldr, List<string> removedStrings, int lineIndex, ref bool hasNewTypeNames, bool inLambda, bool isBackingField, bool isInConstructor, string ownerName) {
        if (Signature.IsProperty && !convertToAccessors) {
            MemberRewriter.RewritePropertyReference(ref expression, memberName, pos, ref nextPos);
        } else if (!Signature.IsConstructor && Signature.RequiredParameterCount == 0) {
            // Parentheses added after the name are two characters, which is why nextPos grows by
            // 2.
            MemberRewriter.RewriteInvocation(ref expression, out var addedParentheses, memberName, pos, DataType != null && (DataType.ArrayBounds.Length > 0 || DataType.IsArrayType), Signature.IsFunction, Signature.ParameterCount > 0 && Signature.RequiredParameterCount == 0);
            if (addedParentheses) {
                nextPos = nextPos + 2;
            }
        }

        if (Signature.ParameterCount > 0) {
            var prevSize = expression.Length;
            // The generic-argument rewrite is limited to the span from pos to just past the name.
            // nextPos moves by however much the string grew or shrank.
            if (CreateTestApps.ConvertGenericArguments(ref expression, out _, false, pos, pos + memberName.Length + 1)) {
                nextPos = nextPos + (expression.Length - prevSize);
            }

            if (convertToAccessors && Signature.RequiredParameterCount == 0) {
                MemberRewriter.RewriteInvocation(ref expression, out var addedAccessorParentheses, memberName, pos, DataType.ArrayBounds.Length > 0 || DataType.IsArrayType, true, true);
                if (addedAccessorParentheses) {
                    nextPos = nextPos + 2;
                }
            }

            var idx = StatementHelper.FindOpenParenthesis(expression, pos, memberName);
            if (idx == -1) {
                return false;
            }

            var closeBracketIdx = BracketHelper.FindClosingParenthesis(expression, idx);
            if (closeBracketIdx == -1) {
                return false;
            }

            var args = BracketHelper.GetArguments(expression, idx, closeBracketIdx);
            if (args.Length > 0 && Parameters != null) {
                if (IsForAnotherOverload(args)) {
                    return false;
                }

                // Counts earlier occurrences of the same qualified name before this one, because
                // ConvertArguments may insert lines and shift every offset. Example: converting
                // the second F in "F(a) + F(b)" counts one earlier F. After the insertion, the
                // search skips one match to find this occurrence again.
                var searchWord = (qualifier.Length > 0 ? qualifier + "." : "") + memberName;
                // searchEnd is where the qualifier starts, so only occurrences wholly before this
                // one are counted.
                var searchEnd = pos - (qualifier.Length > 0 ? qualifier.Length + 1 : 0);
                var occurrence = 0;
                for (var p = TextSearch.IndexOfWord(expression, searchWord, 0, false); p > -1 && p < searchEnd; p = TextSearch.IndexOfWord(expression, searchWord, p + 1, false)) {
                    occurrence++;
                }

                string newInvokeArgs = ConvertArguments(ref expression, context, args, Signature.HasParamArray, memberName, bldr, removedStrings, lineIndex, qualifier, typeHint, out var hasWrongNumParams, out var addedArgsWithInitializers, out var addedTrailingLines, ref hasNewTypeNames, inLambda);

                // This bookkeeping happens before the failure check below, so it applies whenever
                // lines were inserted, even if the rewrite then returns false.
                if (addedArgsWithInitializers) {
                    context._g4417.Increment();
                    if (context._g4419) {
                        context._g4420.SwitchBranch(true);
                        context._g4420.EnterBlock(true);
                    }
                }

                // ConvertArguments returns an empty string when the argument count does not fit,
                // which is also treated as failure.
                if (newInvokeArgs.Length == 0 || hasWrongNumParams) {
                    return false;
                }

                if (addedArgsWithInitializers || addedTrailingLines) {
                    pos = TextSearch.IndexOfWord(expression, searchWord, 0, false);
                    for (var n = 0; n < occurrence && pos > -1; n++) {
                        pos = TextSearch.IndexOfWord(expression, searchWord, pos + 1, false);
                    }
                    if (pos == -1) {
                        return false;
                    }

                    // The search found the qualified text, so pos steps past "qualifier." back
                    // onto the member name.
                    pos = pos + (qualifier.Length > 0 ? qualifier.Length + 1 : 0);

                    idx = StatementHelper.FindOpenParenthesis(expression, pos, memberName);
                    closeBracketIdx = BracketHelper.FindClosingParenthesis(expression, idx);
                    nextPos = closeBracketIdx + 1;
                }

                // Only the text between the parentheses is replaced. Example: args "x" becoming
                // "ref x" grows the text by 4, so the closing parenthesis index moves by 4.
                expression = StringHelper.Replace(expression, idx + 1, args.Length, newInvokeArgs);
                closeBracketIdx = closeBracketIdx + (newInvokeArgs.Length - args.Length);
                nextPos = closeBracketIdx + 1;
            }

            if (convertToAccessors)
            {
                // If _g3569._g3629 succeeds and the property has a setter, the name becomes
                // set_Name. If it succeeds without a setter, the name is left as is. If it fails,
                // the name gets the get_ prefix.
                if (_g3569._g3629(expression, memberName, pos, out var nameWithoutLastSegment, out var memberUsageType)) {
                    if (HasSetter) {
                        if (Signature.ParameterCount > Signature.RequiredParameterCount) {
                            closeBracketIdx = BracketHelper.FindClosingParenthesis(expression, idx);
                            if (closeBracketIdx > -1) {
                                var invokeArgs = BracketHelper.GetInnerText(expression, idx, closeBracketIdx);
                                int argCount;
                                if (invokeArgs.Length == 0) {
                                    argCount = 0;
                                } else {
                                    argCount = TextSearch.SplitOutsideBrackets(invokeArgs, ',', false).Length;
                                }

                                // Missing optional arguments are appended from the parameter
                                // defaults. Example: with 3 parameters, 1 required and 1 argument
                                // given, ", " plus default 2 and then ", " plus default 3 are
                                // inserted before ")". With no arguments given, no comma precedes
                                // the first default.
                                if (argCount >= Signature.RequiredParameterCount) {
                                    for (var a = argCount + 1; a <= Signature.ParameterCount; a++) {
                                        if (a > 1) {
                                            expression = expression.Insert(closeBracketIdx, ", ");
                                            closeBracketIdx = closeBracketIdx + ", ".Length;
                                        }

                                        expression = expression.Insert(closeBracketIdx, Parameters[a - 1].DefaultValue);
                                        closeBracketIdx = closeBracketIdx + Parameters[a - 1].DefaultValue.Length;
                                        nextPos = nextPos + Parameters[a - 1].DefaultValue.Length;
                                    }
                                }
                            }
                        }

                        var prefix = "set_";
                        _g2230._g2238(ref expression, memberName, pos, memberUsageType, nameWithoutLastSegment, prefix + memberName);
                        // The prefix lengthens the name in front of the parenthesis, so idx and
                        // nextPos shift by the prefix length to keep pointing at the same text.
                        idx = idx + prefix.Length;
                        memberName = prefix + memberName;
                        nextPos = nextPos + prefix.Length;
                    }
                } else {
                    expression = expression.Insert(pos, "get_");
                    memberName = "get_" + memberName;
                    nextPos = nextPos + "get_".Length;
                }
            }

            // Only when the caller supplied no type hint is one inferred from the arguments and
            // parameters, for the generic return type resolution below.
            if (Signature.IsFunction && typeHint.Length == 0 && args.Length > 0) {
                typeHint = TypeHelper.InferTypeHint(args, Parameters);
            }
        }

        if (Signature.IsFunction || Signature.IsProperty && HasGetter) {
            // Runs only if the word at pos is still memberName, which includes any accessor prefix
            // added above.
            if (pos < expression.Length && TextSearch.IsWordAt(expression, pos, memberName, false, false)) {
                var typeName = DataType.TypeName;
                var typeGenericArgs = DataType.GenericArguments;
                var typeArrayBounds = DataType.ArrayBounds;

                TypeReference returnType;
                // If the hint binds the declared generic type, a concrete return type is built for
                // this call. Otherwise the declared DataType is used unchanged.
                if (TypeHelper.TryResolveGenericType(typeHint, DataType.Key, qualifier, ref typeName, ref typeGenericArgs, ref typeArrayBounds, false)) {
                    returnType = new TypeReference(typeName, typeGenericArgs, typeArrayBounds, false, new TypeKey(), false);
                } else {
                    returnType = DataType;
                }

                var oldCloseParenPos = closeParenPos;
                TypeReference.ApplyConversion(returnType, ref expression, ref closeParenPos, ref nextPos, out var changedMember);
                // When the conversion changed the member, the spelling, rename and backing-field
                // steps are skipped.
                if (changedMember) {
                    return true;
                }

                // pos moves by the distance the closing parenthesis moved during the conversion.
                pos = pos + (closeParenPos - oldCloseParenPos);
            }
        }

        // When the word at pos passes the looser IsWordAt check but not the stricter one, it is
        // respelled as memberName exactly. SuppressCaseAdjustments turns this off.
        if (!Options.ConversionOptions.SuppressCaseAdjustments && pos < expression.Length && !TextSearch.IsWordAt(expression, pos, memberName, false, true) && TextSearch.IsWordAt(expression, pos, memberName, false, false)) {
            expression = StringHelper.Replace(expression, pos, memberName.Length, memberName);
        }

        if (!Signature.IsConstructor && NewName.Length > 0 && pos < expression.Length && TextSearch.IsWordAt(expression, pos, memberName, false, false)) {
            expression = StringHelper.Replace(expression, pos, memberName.Length, NewName);
        }

        // Example: for property Count with backing field "_Count", "_Count = 5" in an instance
        // member becomes "this.Count = 5". For a shared member it becomes "Owner.Count = 5", where
        // Owner is ownerName. An existing qualifier is kept and nothing is prefixed.
        if (isBackingField && pos < expression.Length - 1 && TextSearch.IsWordAt(expression, pos, memberName, false, true) && StringHelper.StartsWith(memberName, '_')) {
            // Whitespace is removed first, so "_Count = 5" is caught as "_Count=". The warning is
            // raised outside constructors for properties without a setter.
            if (!isInConstructor && !HasSetter && StringHelper.Contains(StringHelper.RemoveWhitespace(expression), memberName + "=")) {
                ConversionNotesManager._g2198(WarningKind.CantAssignToReadOnlyPropertyOutsideOfConstructors);
            }

            expression = expression.Remove(pos, 1);
            if (qualifier.Length == 0) {
                if (Signature.IsShared) {
                    expression = expression.Insert(pos, ownerName + ".");
                    pos = pos + (ownerName.Length + 1);
                    nextPos = nextPos + (ownerName.Length + 1);
                } else {
                    expression = expression.Insert(pos, "this.");
                    pos = pos + "this.".Length;
                    nextPos = nextPos + "this.".Length;
                }
            }
        }

        return true;
    }

    /// <summary>
    /// Steps run in order: reorder named arguments, fill omitted optional ones, adjust each value
    /// to its parameter type, add temporaries for ByRef and Out arguments, then put named arguments
    /// back. An empty return value means the argument count did not fit.
    /// </summary>
    private string ConvertArguments(ref string expression, _g4383 context, string args, bool hasParamArray, string memberName, System.Text.StringBuilder bldr, List<string> removedStrings, int lineIndex, string qualifier, string typeHint, out bool hasWrongNumParams, out bool addedArgsWithInitializers, out bool addedTrailingLines, ref bool hasNewTypeNames, bool inLambda) {
        hasWrongNumParams = false;
        addedArgsWithInitializers = false;
        addedTrailingLines = false;
        // validParams and moved are kept for the final step, which re-emits named arguments in
        // their reordered positions.
        var validParams = ParameterConversion.ReorderNamedArguments(ref args, Signature.ParameterCount, Parameters, out var moved, out hasWrongNumParams);
        if (hasWrongNumParams) {
            return "";
        }

        var argsArray = TextSearch.SplitOutsideBrackets(args, ',', false);
        // Filling omitted arguments is needed only when the member has optional parameters.
        if (Signature.ParameterCount > Signature.RequiredParameterCount) {
            var hasOptional = false;
            ParameterConversion.FillOmittedArguments(Parameters, argsArray, ref hasOptional, out hasWrongNumParams);
            if (hasWrongNumParams) {
                return "";
            }
        }

        var newInvokeArgs = "";
        for (var a = 0; a < argsArray.Length; a++) {
            if (a > 0) {
                newInvokeArgs = newInvokeArgs + ", ";
            }

            argsArray[a] = argsArray[a].Trim();

            // Arguments from index RequiredParameterCount onward belong to the ParamArray, which
            // the code takes to be the parameter at that index. Each is adjusted to that
            // parameter's type and appended without ByRef or Out handling. The exception is a lone
            // final argument accepted by _g2770._g143 with a non-empty name, which is left
            // unadjusted.
            if (hasParamArray) {
                var lastArg = false;
                string expr, asType, name;
                if (a == Signature.RequiredParameterCount && a == argsArray.Length - 1 && _g2770._g143(argsArray[a], out expr, out asType, out name, false, false) && name.Length > 0) {
                    lastArg = true;
                }

                if (a >= Signature.RequiredParameterCount) {
                    if (!lastArg) {
                        var paramArrayConverter = new TypeConversionAdjuster(Parameters[Signature.RequiredParameterCount].TypeName, Parameters[Signature.RequiredParameterCount].GenericArguments, "");
                        paramArrayConverter.AdjustValue(ref argsArray[a], false);
                    }

                    newInvokeArgs = newInvokeArgs + argsArray[a];
                    continue;
                }
            }

            var originalArg = argsArray[a];

            var typeName = Parameters[a].TypeName;
            var typeGenericArgs = Parameters[a].GenericArguments;
            var typeArrayBounds = Parameters[a].ArrayBounds;
            TypeConversionAdjuster converter;
            string genericSuffix, arraySuffix;
            // A type hint that binds the parameter's generic type yields a fresh converter and
            // suffixes. Otherwise the descriptor's precomputed converter and suffixes are used.
            if (TypeHelper.TryResolveGenericType(typeHint, Parameters[a].Key, qualifier, ref typeName, ref typeGenericArgs, ref typeArrayBounds, false)) {
                converter = new TypeConversionAdjuster(typeName, typeGenericArgs, typeArrayBounds);
                genericSuffix = TypeHelper.GetGenericSuffix(typeGenericArgs);
                arraySuffix = StatementHelper.GetArraySuffix(typeArrayBounds);
            } else {
                converter = Parameters[a].Converter;
                genericSuffix = Parameters[a].GenericSuffix;
                arraySuffix = Parameters[a].ArraySuffix;
            }

            if (converter != null) {
                // ByRef and Out arguments get special handling only when they are not this or base
                // and the variable lookup finds a variable. Statements reported as Do-While or
                // switch blocks get no temporaries here.
                if (Parameters[a].IsByRef || Parameters[a].IsOut) {
                    var val = argsArray[a];
                    if (val != "this" && val != "base") {
                        var variable = _g4564._g3835.Copyright_LorriVik_g2486(val);
                        if (variable != null) {
                            var statementKind = StatementHelper.GetStatementKind(expression, inLambda);
                            if (statementKind != BlockKind.DoWhileBlock && statementKind != BlockKind.SwitchBlock)
                            {
                                var relExpr = val;
                                // Example for an Object parameter and a non-Object variable x: a
                                // ByRef parameter gets "Dim temp_x As Object = x" converted and
                                // placed before the statement, while Out gets "object temp_x;".
                                // temp_x is passed, "x = temp_x" follows the statement, and temp_x
                                // is registered as object at the current depth.
                                if (Parameters[a].Converter.IntrinsicType == ValueKind.Object && Parameters[a].ArrayBounds.Length == 0 && !variable.TypeInfo.IsObjectType) {
                                    var varName = "temp_" + relExpr;
                                    string decl;
                                    if (Parameters[a].IsByRef) {
                                        decl = "Dim " + varName + " As Object = " + relExpr;
                                        decl = _g4383.ConvertFragment(decl, true, context, false);
                                    } else {
                                        decl = "object " + varName + ";";
                                    }

                                    StatementHelper.InsertBefore(ref expression, statementKind, bldr, decl, removedStrings, lineIndex, ref hasNewTypeNames, out var addedLines, "");
                                    if (addedLines) {
                                        addedArgsWithInitializers = true;
                                    }

                                    argsArray[a] = varName;
                                    var setExprAfterMthd = relExpr + " = " + varName;
                                    StatementHelper.InsertAfter(ref expression, statementKind, removedStrings, lineIndex, setExprAfterMthd, ref addedTrailingLines, true);
                                    _g4564._g3835._g4627(varName, context._g4417.Depth, "object", "", "", false, false, false, false, false);
                                } else {
                                    // A temporary named by GeneratedCodeConstants._g3218 is used
                                    // only when the converter actually changes the value. It is
                                    // declared with the parameter's type and the converted value,
                                    // passed in place of the argument, and assigned back after the
                                    // statement.
                                    if (converter.AdjustValue(ref val, false)) {
                                        var newArgName = GeneratedCodeConstants._g3218;
                                        var varDeclaration = "Dim " + newArgName + " As " + typeName + genericSuffix + arraySuffix + " = " + val;
                                        argsArray[a] = newArgName;
                                        varDeclaration = _g4383.ConvertFragment(varDeclaration, true, context, false);
                                        StatementHelper.InsertBefore(ref expression, statementKind, bldr, varDeclaration, removedStrings, lineIndex, ref hasNewTypeNames, out var addedLines, "");
                                        if (addedLines) {
                                            addedArgsWithInitializers = true;
                                        }

                                        var setExprAfterMthd = relExpr + " = " + newArgName;
                                        StatementHelper.InsertAfter(ref expression, statementKind, removedStrings, lineIndex, setExprAfterMthd, ref addedTrailingLines, true);
                                        var isIfBlock = statementKind == BlockKind.IfBlock;
                                        var isElseIfBlock = statementKind == BlockKind.ElseIfBlock;
                                        var isWhileBlock = statementKind == BlockKind.WhileBlock;
                                        // For If, ElseIf and While statements the depth is lowered
                                        // by one while the temporary is registered. The finally
                                        // block restores the counter even if registration throws.
                                        if (isIfBlock || isElseIfBlock || isWhileBlock) {
                                            context._g4417.Decrement();
                                        }

                                        try {
                                            _g4564._g3835._g4627(newArgName, context._g4417.Depth, typeName, typeGenericArgs, typeArrayBounds, false, false, false, false, false);
                                        } finally {
                                            if (isIfBlock || isElseIfBlock || isWhileBlock) {
                                                context._g4417.Increment();
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                } else {
                    // Arguments that are neither ByRef nor Out are adjusted in place.
                    converter.AdjustValue(ref argsArray[a], false);
                }
            }

            if (Parameters[a].IsByRef || Parameters[a].IsOut)
            {
                // Unless _g3569._g3575 accepts the argument, it gets a ref or out prefix. For
                // calls other than this or base, _g3569._g3632 can first require a typed temporary
                // in its place.
                if (!_g3569._g3575(argsArray[a]))
                {
                    if (memberName != "base" && memberName != "this") {
                        _g3569._g3632(expression, originalArg, out var possMemberType, out var couldBeNarrowed, out var reassignParent, out var needsConversion, out var statementStart, inLambda);
                        if (couldBeNarrowed) {
                            // A trailing "()" is dropped when _g3569._g3632 reports a possible
                            // member, so the temporary is initialised from the member rather than
                            // a call.
                            if (possMemberType && StringHelper.EndsWith(argsArray[a], "()")) {
                                argsArray[a] = argsArray[a].Substring(0, argsArray[a].Length - 2);
                            }

                            string decl;
                            string newArgName;
                            if (Parameters[a].IsByRef) {
                                MemberRewriter.DeclareByRefTemp(typeName, genericSuffix, arraySuffix, argsArray[a], needsConversion, Parameters[a].Key, out decl, out newArgName);
                            } else {
                                MemberRewriter.DeclareOutTemp(typeName, genericSuffix, arraySuffix, out decl, out newArgName);
                            }

                            decl = _g4383.ConvertFragment(decl, true, null, false);
                            argsArray[a] = newArgName;
                            StatementHelper.InsertBefore(ref expression, statementStart, bldr, decl, removedStrings, lineIndex, ref hasNewTypeNames, out var addedLines, "");
                            if (addedLines) {
                                addedArgsWithInitializers = true;
                            }

                            // The original argument is assigned from the temporary after the
                            // statement only when reassignParent is reported.
                            if (reassignParent) {
                                StatementHelper.InsertAfter(ref expression, statementStart, removedStrings, lineIndex, originalArg + " = " + newArgName, ref addedTrailingLines, true);
                            }
                        }
                    }

                    if (Parameters[a].IsByRef) {
                        argsArray[a] = "ref " + argsArray[a];
                    } else {
                        argsArray[a] = "out " + argsArray[a];
                    }
                }
            }

            newInvokeArgs = newInvokeArgs + argsArray[a];
        }

        // The converted list is split again and rebuilt using moved: -1 keeps the positional
        // argument at that index, and any other value emits that parameter's name and argument.
        // Example: moved = [-1, 2, 1] gives "a0, P2: a2, P1: a1".
        if (validParams && moved != null) {
            var origParamStrgs = TextSearch.SplitOutsideBrackets(newInvokeArgs, ',', false);
            newInvokeArgs = "";
            for (var a = 0; a < moved.Count; a++) {
                var movedResult = moved[a];
                var isMoved = movedResult != -1;
                if (a > 0) {
                    newInvokeArgs = newInvokeArgs + ", ";
                }

                if (isMoved) {
                    newInvokeArgs = newInvokeArgs + Parameters[movedResult].Name + ": " + origParamStrgs[movedResult].Trim();
                } else {
                    newInvokeArgs = newInvokeArgs + origParamStrgs[a].Trim();
                }
            }
        }

        return newInvokeArgs;
    }

    /// <summary>
    /// Each descriptor is reset in place. A null or empty list is a no-op.
    /// </summary>
    public void ResetParameters() {
        if (Parameters == null || Parameters.Count == 0) {
            return;
        }

        for (var a = 0; a < Parameters.Count; a++) {
            Parameters[a].Reset();
        }
    }

    /// <summary>
    /// Runs only when the return type's key carries an index of -1 or more. The type bound to that
    /// index in TypeContext._g3835 replaces DataType after name conversion and normalisation. An
    /// empty bound name leaves DataType unchanged, and the replacement carries a default TypeKey.
    /// </summary>
    public void RefreshDataType() {
        if (DataType.Key.Index > -1) {
            var typeName = TypeContext._g3835.GetGenericArgument(DataType.Key.Index);
            if (typeName.Length > 0) {
                StatementHelper.SplitTypeName(typeName, out var baseName, out var typeArgs, out var arrayBounds);
                var updatedTypeName = TypeNameConverter.ConvertTypeName(baseName);
                TypeArgumentHelper.Normalize(ref typeArgs, ref arrayBounds);
                DataType = new TypeReference(updatedTypeName, typeArgs, arrayBounds, false, new TypeKey(), false);
            }
        }
    }
}
