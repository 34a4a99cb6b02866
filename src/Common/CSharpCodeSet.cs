/*
 * Collects the public and protected members of the types in an assembly read through Mono.Cecil,
 * and later uses them to rewrite a program text passed by reference. The gathering overrides and
 * the extension passes sort properties, methods, constructors, fields, events and delegates into
 * case-insensitive name dictionaries, and link overloads per declaring type. They also record
 * which types implement generic IEnumerable or IQueryable, or receive LINQ AsEnumerable and
 * AsQueryable. RemoveHiddenMembers must run after all gathering, because it prunes flagged members
 * and rebuilds the overload chains. The Convert and Qualify methods then try the recorded
 * candidates against the text, and the first one that succeeds wins.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Mono.Cecil;
using Mono.Collections.Generic;

namespace InstantCSharpConsole;

/// <summary>
/// C# flavour of the language code set. All the gathered state lives in instance fields, apart from
/// the two static sets, which every instance in the process shares.
/// </summary>
internal sealed class CSharpCodeSet : LanguageCodeSet
{
    /// <summary>
    /// Types that implement generic IEnumerable, keyed by short type name. The value is a list, so
    /// types with the same short name but a different namespace or arity can all be kept.
    /// </summary>
    private readonly Dictionary<string, List<EnumerableTypeInfo>> methodsThatReturnTypeWithGenericParams = new();
    /// <summary>
    /// Same enumerable types keyed by full name. Only the first entry registered for a full name is
    /// kept, whatever its arity.
    /// </summary>
    private readonly Dictionary<string, EnumerableTypeInfo> staticGenericMethodsReturnedTypes = new();
    /// <summary>
    /// Types that implement generic IQueryable, keyed by short name. Like the enumerable map, it
    /// holds a list per name.
    /// </summary>
    private readonly Dictionary<string, List<QueryableTypeInfo>> methodsThatContainedTypeWithGenericParams = new();
    /// <summary>
    /// Queryable types keyed by full name, first registration only.
    /// </summary>
    private readonly Dictionary<string, QueryableTypeInfo> staticGenericMethodsContainedTypes = new();
    /// <summary>
    /// Nested types of modules, one list per kind (enum, structure, class, delegate), filled by
    /// GatherModuleTypes. QualifyModuleTypes passes the four lists on together.
    /// </summary>
    private readonly List<ModuleMember> moduleEnumTypes = new();
    private readonly List<ModuleMember> moduleStructureTypes = new();
    private readonly List<ModuleMember> moduleClassTypes = new();
    private readonly List<ModuleMember> moduleDelegateTypes = new();
    /// <summary>
    /// Methods and properties declared in a module type. Each one is recorded with its module's
    /// name and namespace, so that uses of the member can be qualified.
    /// </summary>
    private readonly List<ModuleMember> moduleMethods = new();
    private readonly List<ModuleMember> moduleFields = new();
    /// <summary>
    /// Identifier candidates keyed by member name, ignoring case, so "count" and "Count" share one
    /// list. ConvertIdentifier tries the entries in the order they were added.
    /// </summary>
    private readonly Dictionary<string, List<Identifier>> knownIdentifiers = new(StringComparer.OrdinalIgnoreCase);
    /// <summary>
    /// Public fields keyed by escaped name, ignoring case. Protected fields and fields of
    /// System.String in VB mode are left out.
    /// </summary>
    private readonly Dictionary<string, List<CodeMember>> fieldMembers = new(StringComparer.OrdinalIgnoreCase);
    /// <summary>
    /// Public non-indexer properties keyed by escaped name, ignoring case.
    /// </summary>
    private readonly Dictionary<string, List<CodeMember>> propertyMembers = new(StringComparer.OrdinalIgnoreCase);
    /// <summary>
    /// Public methods that return a value, keyed by name. Zero-argument methods whose names count
    /// as conversion method names are excluded.
    /// </summary>
    private readonly Dictionary<string, List<CodeMember>> returningMethods = new(StringComparer.OrdinalIgnoreCase);
    /// <summary>
    /// Types for which a LINQ AsEnumerable or AsQueryable extension was found, keyed by short name,
    /// each holding a list of full name and arity.
    /// </summary>
    private readonly Dictionary<string, List<LinqConversionType>> methodsAsEnumerableContainedTypes = new();
    private readonly Dictionary<string, List<LinqConversionType>> methodsAsQueryableContainedTypes = new();
    /// <summary>
    /// Full-name versions of the AsEnumerable and AsQueryable maps. Only the first entry for each
    /// full name is kept.
    /// </summary>
    private readonly Dictionary<string, LinqConversionType> staticGenericAsEnumerableMethodsContainedTypes = new();
    private readonly Dictionary<string, LinqConversionType> staticGenericAsQueryableMethodsContainedTypes = new();
    /// <summary>
    /// Full names of types that declare a public or protected "Count" property.
    /// GatherExtensionGroup uses it to skip extension methods named Count on those types.
    /// </summary>
    private readonly HashSet<string> classesWithProperties = new();
    /// <summary>
    /// Parameterised properties that are not indexers, collected in C# mode only.
    /// ConvertIndexedProperties applies them to the text.
    /// </summary>
    private readonly List<IndexedProperty> indexedProperties = new();
    /// <summary>
    /// Methods and constructors-as-methods per declaring TypeDefinition, in gathering order.
    /// Overloads are linked within these lists, and RemoveHiddenMembers relinks them after pruning.
    /// </summary>
    private readonly Dictionary<Mono.Cecil.TypeDefinition, List<CodeMember>> typeDefMethodIdentifiersDict = new();

    /// <summary>
    /// Static sets, so the type-plus-arity keys are shared by every CSharpCodeSet instance. Once
    /// one instance has registered an AsEnumerable or AsQueryable type, no other instance registers
    /// it again.
    /// </summary>
    private static readonly HashSet<string> uniqueTypesWithGenericParamsWithOverloadedExtensionMethods = new();
    private static readonly HashSet<string> uniqueTypesWithGenericParamsWithExtensionMethods = new();

    public CSharpCodeSet(string fullName) : base(fullName)
    {
        // Only the core library code sets get the seeded pseudo identifiers, so the LINQ-like
        // names resolve even before any extension methods are gathered.
        if (ThingName is "mscorlib" or "System.Private.CoreLib")
        {
            foreach (string csharpIsExtensionMethodUser in LinqTypeData.PseudoIsExtensionMethodTypes)
            {
                // Append to an existing list when the name repeats, so a duplicate name in the
                // source list does not make Dictionary.Add throw.
                if (knownIdentifiers.TryGetValue(csharpIsExtensionMethodUser, out List<Identifier> identifiers))
                {
                    // By the argument order used when methods are registered further down, this
                    // entry is non-returning, has no type name, has zero generic parameters and is
                    // not static.
                    identifiers.Add(new Identifier(csharpIsExtensionMethodUser, false, "", 0, false, false, false, false));
                }
                else
                {
                    knownIdentifiers.Add(csharpIsExtensionMethodUser, new List<Identifier>(1) { new Identifier(csharpIsExtensionMethodUser, false, "", 0, false, false, false, false) });
                }
            }

            foreach (string linqStaticExtensionMethod in LinqTypeData.PseudoLinqMethods)
            {
                Identifier method;
                // ToString and ToList are registered with the isArrayEnumerator position and the
                // final flag set to true. All other pseudo LINQ methods leave every flag except
                // "returns" false.
                if (linqStaticExtensionMethod is "ToString" or "ToList")
                {
                    method = new (linqStaticExtensionMethod, true, "", 0, false, true, false, true);
                }
                else
                {
                    method = new (linqStaticExtensionMethod, true, "", 0, false, false, false, false);
                }

                // A pseudo LINQ name may already be present from the extension-method-type list
                // above. In that case both identifiers stay in the same list, in that order.
                if (knownIdentifiers.TryGetValue(linqStaticExtensionMethod, out List<Identifier> identifiers))
                {
                    identifiers.Add(method);
                }
                else
                {
                    knownIdentifiers.Add(linqStaticExtensionMethod, new List<Identifier>(1) { method });
                }
            }
        }
    }

    /// <summary>
    /// Only forwards to the base constructor, which reports through foundLinq and nonGenericName.
    /// No pseudo identifiers are seeded on this path.
    /// </summary>
    public CSharpCodeSet(string fullName, bool isLinq, out bool foundLinq, ref string nonGenericName) : base(fullName, isLinq, out foundLinq, ref nonGenericName) { }

    /// <summary>
    /// Tries each identifier registered under accessingTypeName, ignoring case, and returns true as
    /// soon as one rewrites PseudoProgram. It returns false if the name is unknown or every
    /// candidate declines. The origin passed on depends on the instance's isVbCode field, not on
    /// the isVB argument.
    /// </summary>
    public bool ConvertIdentifier(ref string PseudoProgram, bool isVB, string accessingTypeFullName, string accessingTypeName, int accessingTypeLastIndex)
    {
        if (knownIdentifiers.TryGetValue(accessingTypeName, out List<Identifier> identifiers))
        {
            foreach (Identifier identifier in identifiers)
            {
                if (identifier.TryConvert(ref PseudoProgram, isVB, accessingTypeFullName, accessingTypeName, accessingTypeLastIndex, isVbCode ? CodeOrigin.Framework : CodeOrigin.CustomAssemblyCode))
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Records a method or property of a module type, so QualifyModuleMembers can later prefix its
    /// uses with the module name.
    /// </summary>
    public void AddModuleMethod(string name, string typeName, int paramsCount, int requiredParamsCount, string namespaceName, bool returns, bool isProperty, bool hasGenericArgs, bool hasGenericParameters)
    {
        moduleMethods.Add(new ModuleMember(name, typeName, namespaceName, paramsCount, requiredParamsCount, returns, isProperty, hasGenericArgs, hasGenericParameters));
    }

    /// <summary>
    /// Records a public field of a module type. The overload without counts or return information
    /// is used.
    /// </summary>
    public void AddModuleField(string name, string typeName, string namespaceName, bool hasGenericArgs)
    {
        moduleFields.Add(new ModuleMember(name, typeName, namespaceName, hasGenericArgs));
    }

    /// <summary>
    /// Detects a VB standard module and sorts its nested types by kind. The result in hasAttribute
    /// becomes the isStaticClass flag in GatherTypeMembers.
    /// </summary>
    public void GatherModuleTypes(Mono.Cecil.TypeDefinition definition, string typeName, bool isVb, out bool hasAttribute)
    {
        hasAttribute = false;

        // Precedence makes this !IsSealed || (isVb && typeName != "Support"). Unsealed types
        // always stop here, and in VB mode the only sealed type that continues is one named
        // "Support".
        if (!definition.IsSealed || isVb && typeName != "Support")
        {
            return;
        }

        if (!definition.HasCustomAttributes || definition.CustomAttributes == null)
        {
            return;
        }

        foreach (Mono.Cecil.CustomAttribute attribute in definition.CustomAttributes)
        {
            // Null attributes are skipped. Only the full name of the attribute type is compared,
            // so any other attribute is ignored.
            if (attribute == null || attribute.AttributeType.FullName != "Microsoft.VisualBasic.CompilerServices.StandardModuleAttribute")
            {
                continue;
            }

            hasAttribute = true;
            foreach (Mono.Cecil.TypeDefinition nestedType in definition.NestedTypes)
            {
                // Types that are non-public at top level or nested private are not recorded. Other
                // nested visibilities, such as nested public or nested assembly, pass through.
                if (nestedType.IsNotPublic || nestedType.IsNestedPrivate)
                {
                    continue;
                }

                // Enum is tested before the value-type branch because enums are value types too.
                // Without that order they would be listed as structures.
                if (nestedType.IsEnum)
                {
                    moduleEnumTypes.Add(new ModuleMember(nestedType.Name, typeName, definition.Namespace));
                }
                else if (nestedType.IsValueType && !nestedType.IsPrimitive)
                {
                    moduleStructureTypes.Add(new ModuleMember(nestedType.Name, typeName, definition.Namespace));
                }
                else if (CecilUtilities.IsDelegate(nestedType, typeName))
                {
                    moduleDelegateTypes.Add(new ModuleMember(nestedType.Name, typeName, definition.Namespace));
                }
                else if (nestedType.IsClass)
                {
                    moduleClassTypes.Add(new ModuleMember(nestedType.Name, typeName, definition.Namespace));
                }
            }

            // Stops after the first matching attribute, so a repeated attribute cannot add the
            // nested types twice.
            break;
        }
    }

    /// <summary>
    /// Hands the module method and field lists to the qualifying helper only when at least one of
    /// them is non-empty, leaving the text untouched otherwise.
    /// </summary>
    public void QualifyModuleMembers(ref string PseudoProgram, bool isVB)
    {
        if (moduleMethods.Count > 0 || moduleFields.Count > 0)
        {
            Copyright_LorriVik_g3101._g3105(moduleMethods, moduleFields, ref PseudoProgram, isVB);
        }
    }

    /// <summary>
    /// Same guard for the four nested-type lists. If all four are empty, the helper is not called.
    /// </summary>
    public void QualifyModuleTypes(ref string PseudoProgram, bool isVB)
    {
        if (moduleClassTypes.Count > 0 || moduleStructureTypes.Count > 0 || moduleEnumTypes.Count > 0 || moduleDelegateTypes.Count > 0)
        {
            Copyright_LorriVik_g3101._g3102(moduleClassTypes, moduleStructureTypes, moduleEnumTypes, moduleDelegateTypes, ref PseudoProgram, isVB);
        }
    }

    /// <summary>
    /// Reports what kind of member the name resolves to through the base FindMember, with no
    /// category filter. Every out flag is reset first, so a false return leaves them all false.
    /// </summary>
    public bool TryGetMemberKind(string name, string accessingTypeFullName, ref string typeFullName, ref string genericArgs, ref string cSharpVarLikeFunctionText, string containerTypeName, bool isClassOrEnumMember, out bool isField, out bool isMethod, out bool isProperty, out bool propertyHasGetter, out bool isVoidMethod)
    {
        isField = false;
        isMethod = false;
        isProperty = false;
        propertyHasGetter = false;
        isVoidMethod = false;
        CodeMember member = FindMember(name, CodeCategory.None, accessingTypeFullName, ref typeFullName, ref genericArgs, ref cSharpVarLikeFunctionText, containerTypeName, isClassOrEnumMember, out bool isLinqFunction);
        if (member != null)
        {
            switch (member.Category)
            {
                case CodeCategory.Fields:
                    isField = true;
                    break;
                case CodeCategory.Methods:
                    isMethod = true;
                    break;
                case CodeCategory.Properties:
                    isProperty = true;
                    // propertyHasGetter is taken directly from the member's IsReadWrite value.
                    propertyHasGetter = member.IsReadWrite;
                    break;
            }

            // Only true when FindMember marked the match as a LINQ function, and the member either
            // cannot be static or has no parameters. Example: a LINQ member with CouldBeStatic
            // true and two parameters gives false.
            isVoidMethod = isLinqFunction && (!member.CouldBeStatic || member.Signature.ParameterCount <= 0);
            return true;
        }

        return false;
    }

    /// <summary>
    /// Looks up value-returning methods by the member name, ignoring case, and returns on the first
    /// candidate whose ConvertCall rewrites the text.
    /// </summary>
    public bool ConvertMethodAccess(ref string PseudoProgram, bool isVB, string accessingTypeName, string csharpMemberName, ref int methodParamsCount)
    {
        if (returningMethods.TryGetValue(csharpMemberName, out List<CodeMember> methods))
        {
            foreach (CodeMember method in methods)
            {
                if (method.ConvertCall(ref PseudoProgram, isVB, isVbCode, accessingTypeName, csharpMemberName, ref methodParamsCount))
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Same pattern over propertyMembers, but using ConvertIndexedCall, so property access is
    /// rewritten with the property's parameters taken into account.
    /// </summary>
    public bool ConvertPropertyAccess(ref string PseudoProgram, bool isVB, string accessingTypeName, string csharpMemberName, ref int methodParamsCount)
    {
        if (propertyMembers.TryGetValue(csharpMemberName, out List<CodeMember> properties))
        {
            foreach (CodeMember property in properties)
            {
                if (property.ConvertIndexedCall(ref PseudoProgram, isVB, isVbCode, accessingTypeName, csharpMemberName, ref methodParamsCount))
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Same pattern over fieldMembers, using ConvertMemberAccess. Fields of System.String in VB
    /// mode are never candidates here.
    /// </summary>
    public bool ConvertFieldAccess(ref string PseudoProgram, bool isVB, string accessingTypeName, string csharpMemberName, ref int methodParamsCount)
    {
        if (fieldMembers.TryGetValue(csharpMemberName, out List<CodeMember> fields))
        {
            foreach (CodeMember field in fields)
            {
                if (field.ConvertMemberAccess(ref PseudoProgram, isVB, isVbCode, accessingTypeName, csharpMemberName, ref methodParamsCount))
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Registers one type according to its kind. Enums and non-primitive structures go to the base
    /// maps, classes and interfaces get their members, events and nested types recorded, and
    /// delegates get their Invoke signature recorded. Primitive value types add nothing here.
    /// </summary>
    protected override void GatherTypeInfo(Mono.Cecil.TypeDefinition definition, string typeName, string typeFullName, int arity)
    {
        if (definition.IsEnum)
        {
            AddEnum(typeFullName, typeName);
        }
        else if (definition.IsValueType)
        {
            if (!definition.IsPrimitive)
            {
                AddStructure(typeFullName, typeName);
                AddTypeMembers(definition, typeName, typeFullName);
            }
        }
        else if (definition.IsInterface || definition.IsClass)
        {
            // In VB mode System.String gets no members, events or nested-type hints. In C# mode it
            // is handled like any other class.
            if (!isVbCode || typeFullName != "System.String")
            {
                AddTypeMembers(definition, typeName, typeFullName);

                if (definition.IsClass)
                {
                    // Extension methods are gathered per class during type gathering, before
                    // nested types and events are recorded.
                    ExtensionMethodGatherer.GatherExtensionMethods(this, definition, isVbCode);

                    Collection<Mono.Cecil.TypeDefinition> nestedTypes = definition.NestedTypes;
                    if (nestedTypes != null)
                    {
                        HintData hintData;
                        // Generic instances and generic definitions both key their hint data by
                        // arity. Non-generic types use arity 0, so a generic and a non-generic
                        // type with the same full name keep separate hints.
                        if (definition.IsGenericInstance)
                        {
                            hintData = GetHintData(typeFullName, arity);
                        }
                        else if (definition.HasGenericParameters)
                        {
                            hintData = GetHintData(typeFullName, arity);
                        }
                        else
                        {
                            hintData = GetHintData(typeFullName, 0);
                        }

                        foreach (Mono.Cecil.TypeDefinition nestedType in nestedTypes)
                        {
                            hintData.AddNestedType(nestedType.Name);
                        }
                    }
                }

                // Each public event is stored under the short type name, together with the
                // declaring full name and the event's own type names.
                List<EventDefinition> events = CecilUtilities.GetPublicEvents(definition);
                if (events != null && events.Count > 0)
                {
                    foreach (EventDefinition eventDefinition in events)
                    {
                        CecilUtilities.GetTypeNames(eventDefinition.EventType, out string fullName, out string suffixTypeFullName, out _);
                        AddEvent(typeName, new EventMember(eventDefinition.Name, typeFullName, fullName, suffixTypeFullName));
                    }
                }
            }
        }

        // Checked on its own, after the kind branches, so a delegate class has already had its
        // members gathered above before its signature is stored here.
        if (CecilUtilities.IsDelegate(definition, typeName))
        {
            MethodDefinition invokeMethodDef = null;
            foreach (MethodDefinition methodDef in definition.Methods)
            {
                // Only the first method named Invoke is used. A delegate type without one records
                // no delegate entry at all.
                if (methodDef.Name == "Invoke")
                {
                    invokeMethodDef = methodDef;
                    break;
                }
            }

            if (invokeMethodDef != null)
            {
                List<Parameter> parameters = new();
                Collection<ParameterDefinition> paramCollection = invokeMethodDef.Parameters;
                int totalParamsCount = paramCollection != null ? paramCollection.Count : 0;
                int requiredParamsCount = 0;
                if (paramCollection != null)
                {
                    foreach (ParameterDefinition paramDef in paramCollection)
                    {
                        // Optional parameters count toward the total but not toward the required
                        // count. Example: Invoke(int a, int b = 0) gives total 2 and required 1.
                        if (!paramDef.IsOptional)
                        {
                            requiredParamsCount++;
                        }

                        CecilUtilities.GetTypeNames(paramDef.ParameterType, out string fullName, out string suffixTypeFullName, out string genericArgs);
                        int paramArrayArg = CecilUtilities.GetParameterArrayRank(paramDef.ParameterType, invokeMethodDef);
                        // Parameter type names are converted to C# spellings. The array details
                        // carry -1 in the first slot and the parameter's array rank in the second.
                        parameters.Add(new Parameter(paramDef.Name, false, false, "", TypeNameConverter.ToCSharpTypeName(fullName), genericArgs, suffixTypeFullName, new ArrayDetails(-1, paramArrayArg), false));
                    }
                }

                // Return status is decided by the simple type name, so any return type named
                // "Void" counts as no return.
                bool returns = (invokeMethodDef.ReturnType.Name != "Void");
                AddDelegate(typeName, new DelegateType(typeFullName, arity, parameters, returns, totalParamsCount, requiredParamsCount));
            }
        }
    }

    /// <summary>
    /// Gathers the properties, methods, constructors and fields of one type into the lookup maps
    /// and hint data. Each member goes through an accessibility filter, a name-exclusion filter in
    /// C# mode, escaping, and then registration.
    /// </summary>
    protected override void GatherTypeMembers(Mono.Cecil.TypeDefinition definition, HintData hintData, string typeName, string typeFullName, Collection<Mono.Cecil.GenericParameter> typeDefGenericParams, int arity, bool isLinq)
    {
        // In VB mode the generic definition IEnumerable`1 itself is not registered as an
        // enumerable type. Any type implementing it still is.
        if ((!isVbCode || !definition.HasGenericParameters || definition.FullName != "System.Collections.Generic.IEnumerable`1") && CecilUtilities.ImplementsGenericEnumerable(definition))
        {
            AddEnumerableType(typeFullName, typeName, arity);
        }

        if ((!isVbCode || !definition.HasGenericParameters || definition.FullName != "System.Linq.IQueryable`1") && CecilUtilities.ImplementsGenericQueryable(definition))
        {
            AddQueryableType(typeFullName, typeName, arity);
        }

        bool isStaticClass;
        // LINQ types never count as module types. Otherwise, finding the standard module attribute
        // makes every public member below also a module member.
        if (isLinq)
        {
            isStaticClass = false;
        }
        else
        {
            GatherModuleTypes(definition, typeName, isVbCode, out isStaticClass);
        }

        // These collections are created lazily by GatherMethod and shared across all methods of
        // this type through ref. Key de-duplication and static/instance resolution therefore
        // happen per type.
        Dictionary<string, Identifier> methodIdentifiers = null;
        HashSet<string> unconstrainedMethodNames = null;
        Dictionary<string, StaticMethodHint> staticMethodHints = null;
        HashSet<string> instanceMethodKeys = null;

        if (!definition.IsEnum)
        {
            List<string> indexedMemberNames = CecilUtilities.GetIndexedMemberNames(definition);

            foreach (PropertyDefinition property in CecilUtilities.GetProperties(definition))
            {
                // Indexers, meaning names listed as indexed members that have parameters, are
                // skipped entirely. Only parameterless properties and non-indexer parameterised
                // properties continue.
                if (indexedMemberNames.Contains(property.Name) && property.HasParameters)
                {
                    continue;
                }

                if (!isVbCode && IsExcludedMemberName(property.Name))
                {
                    continue;
                }

                MethodDefinition methodDef = CecilUtilities.GetAccessor(property, out bool hasGetter, out bool hasSetter);

                if (methodDef == null)
                {
                    continue;
                }

                // Accessibility is judged on the accessor picked by GetAccessor. Only public,
                // protected, or protected-internal accessors continue.
                if (!methodDef.IsPublic && !methodDef.IsFamily && !methodDef.IsFamilyOrAssembly)
                {
                    continue;
                }

                string nameEscaped;
                // When either _g2099 check reports true for the name, it is prefixed with "@". The
                // same escaping is applied to methods and fields below, so lookups use the escaped
                // form.
                if (_g2099._g2128(property.Name) || _g2099._g2122(property.Name))
                {
                    nameEscaped = "@" + property.Name;
                }
                else
                {
                    nameEscaped = property.Name;
                }

                // Records types that have a Count property, so a later extension method named
                // Count is not gathered for them.
                if (nameEscaped == "Count")
                {
                    classesWithProperties.Add(typeFullName);
                }

                bool isStatic = methodDef.IsStatic;
                bool isProtectedMember = methodDef.IsFamily;
                CecilUtilities.GetTypeNames(property.PropertyType, out string typeFullNameEscaped, out string suffixTypeFullName, out string genericArgs);
                ArrayDetails arrayDetails = new (CecilUtilities.GetTypeArrayRank(property.PropertyType, definition), -1);
                CodeMember extensionProperty = new (CodeCategory.Properties, nameEscaped, typeFullNameEscaped, isProtectedMember, isStatic, definition, typeName, typeFullName, arity, hasGetter, hasSetter, suffixTypeFullName, genericArgs, null, 0, arrayDetails, false, isVbCode, methodDef.IsAbstract, false, false);
                // Protected properties are still added through AddProperty. They skip only the
                // public lookups that follow, because of the continue below.
                AddProperty(typeName, extensionProperty, methodDef.IsAbstract);

                if (isProtectedMember)
                {
                    continue;
                }

                if (isStaticClass)
                {
                    // Module properties are recorded as zero-parameter module methods with the
                    // property flag set. The generic flag is true when the property type has
                    // generic arguments.
                    AddModuleMethod(nameEscaped, typeName, 0, 0, definition.Namespace, false, true, genericArgs.Length > 0, false);
                }

                AddMember(extensionProperty);

                if (isStatic)
                {
                    hintData.AddStaticProperty(nameEscaped, genericArgs, isVbCode ? CodeOrigin.Framework : CodeOrigin.CustomAssemblyCode);
                }

                if (propertyMembers.TryGetValue(nameEscaped, out List<CodeMember> extensionProperties))
                {
                    extensionProperties.Add(extensionProperty);
                }
                else
                {
                    propertyMembers.Add(nameEscaped, new List<CodeMember>() { extensionProperty });
                }

                // Parameterised non-indexer properties are collected only in C# mode. The try
                // block swallows any failure, so one unreadable property does not stop the rest of
                // the type.
                if (!isVbCode)
                {
                    try
                    {
                        Collection<ParameterDefinition> propertyParams = property.Parameters;
                        if (propertyParams.Count > 0 && !indexedMemberNames.Contains(property.Name))
                        {
                            string getterName = "";
                            if (hasGetter)
                            {
                                MethodDefinition getMethod = property.GetMethod;
                                if (getMethod != null)
                                {
                                    getterName = getMethod.Name;
                                }
                            }

                            string setterName = "";
                            if (hasSetter)
                            {
                                MethodDefinition setMethod = property.SetMethod;
                                if (setMethod != null)
                                {
                                    setterName = setMethod.Name;
                                }
                            }

                            // A parameterised property with neither a getter nor a setter name is
                            // not recorded.
                            if (getterName.Length > 0 || setterName.Length > 0)
                            {
                                // Records the escaped name, the accessor method names, the
                                // declaring type and arity, whether the property type is an array,
                                // whether its first parameter is optional, and staticness.
                                IndexedProperty indexedProperty = new (nameEscaped, getterName, setterName, typeFullName, arity, property.PropertyType.IsArray, propertyParams[0].IsOptional, isStatic);
                                indexedProperties.Add(indexedProperty);
                            }
                        }
                    }
                    catch { }
                }
            }
        }

        if (!definition.IsEnum)
        {
            // Each method of the type goes through GatherMethod, which fills the four lazily
            // created collections passed by ref.
            List<MethodDefinition> methods = CecilUtilities.GetMethods(definition);
            for (int methodIndex = 0; methodIndex < methods.Count; methodIndex++)
            {
                GatherMethod(definition, false, methods[methodIndex], typeFullName, typeName, arity, isStaticClass, typeDefGenericParams, ref staticMethodHints, ref instanceMethodKeys, ref unconstrainedMethodNames, ref methodIdentifiers, false);
            }

            if (methodIdentifiers != null)
            {
                // MarkListed sees the unconstrained names before the identifiers are published
                // into knownIdentifiers.
                Identifier.MarkListed(methodIdentifiers, unconstrainedMethodNames);

                foreach (string key in methodIdentifiers.Keys)
                {
                    Identifier identifier = methodIdentifiers[key];
                    // Identifiers from different types with the same name accumulate in one list.
                    // ConvertIdentifier then tries them in gathering order.
                    if (knownIdentifiers.TryGetValue(key, out List<Identifier> identifiers))
                    {
                        identifiers.Add(identifier);
                    }
                    else
                    {
                        knownIdentifiers.Add(key, new List<Identifier>() { identifier });
                    }
                }
            }

            // Only the static hints that survived GatherMethod reach hintData. A key that also
            // belongs to an instance method has already been removed.
            if (staticMethodHints != null)
            {
                foreach (string key in staticMethodHints.Keys)
                {
                    hintData.AddStaticMethod(staticMethodHints[key]);
                }
            }
        }

        // Interfaces and enums have no constructors to record.
        if (!definition.IsInterface && !definition.IsEnum)
        {
            List<CodeMember> constructors = new();
            List<MethodDefinition> methods = new(definition.Methods.Cast<MethodDefinition>().Select(method => method));
            for (int methodIndex = 0; methodIndex < methods.Count; methodIndex++)
            {
                try
                {
                    if (!methods[methodIndex].IsConstructor)
                    {
                        continue;
                    }

                    if (!methods[methodIndex].IsPublic && !methods[methodIndex].IsFamily && !methods[methodIndex].IsFamilyOrAssembly)
                    {
                        continue;
                    }

                    Collection<ParameterDefinition> paramCollection = methods[methodIndex].Parameters;
                    // Parameterless constructors are not recorded, so only constructors that take
                    // arguments can be matched by ConvertConstructorCall.
                    if (paramCollection.Count == 0)
                    {
                        continue;
                    }

                    var parameters = CecilUtilities.GetParameters(paramCollection, null, typeDefGenericParams, out int minimumRequiredParamsCount, out bool hasParamArray);

                    // Constructors are stored as methods named after the type, with empty return
                    // type strings.
                    CodeMember constructor = new (CodeCategory.Methods, typeName, typeName, false, methods[methodIndex].IsStatic, definition, typeName, typeFullName, arity, false, false, "", "", parameters, minimumRequiredParamsCount, null, false, isVbCode, false, false, false);
                    // Linked to every earlier constructor of the same type before being added.
                    // Example: with A and B already in the list, C gets both as overloads.
                    constructor.AddOverloads(constructors);
                    constructors.Add(constructor);

                    // constructorMembers is keyed by short type name, so same-named types in
                    // different namespaces share one candidate list.
                    if (constructorMembers.TryGetValue(typeName, out List<CodeMember> typeConstructors))
                    {
                        typeConstructors.Add(constructor);
                    }
                    else
                    {
                        constructorMembers.Add(typeName, new List<CodeMember>() { constructor });
                    }
                }
                catch { }
            }
        }

        if (definition.IsInterface)
        {
            // Interfaces stop here, so they never contribute fields.
            return;
        }

        foreach (FieldDefinition fieldDef in CecilUtilities.GetFields(definition))
        {
            if (fieldDef.IsSpecialName)
            {
                continue;
            }

            if (!fieldDef.IsPublic && !fieldDef.IsFamily && !fieldDef.IsFamilyOrAssembly)
            {
                continue;
            }

            if (!isVbCode && IsExcludedMemberName(fieldDef.Name))
            {
                continue;
            }

            string nameEscaped;
            if (_g2099._g2128(fieldDef.Name) || _g2099._g2122(fieldDef.Name))
            {
                nameEscaped = "@" + fieldDef.Name;
            }
            else
            {
                nameEscaped = fieldDef.Name;
            }

            bool isStatic = fieldDef.IsStatic;
            CecilUtilities.GetTypeNames(fieldDef.FieldType, out string typeFullNameEscaped, out string suffixTypeFullName, out string genericArgs);
            // Static fields are hinted before the protected check, so protected static fields
            // still reach the hint data.
            if (isStatic)
            {
                hintData.AddStaticField(nameEscaped, genericArgs, isVbCode ? CodeOrigin.Framework : CodeOrigin.CustomAssemblyCode);
            }

            bool isProtectedMember = fieldDef.IsFamily;
            ArrayDetails arrayDetails = new (CecilUtilities.GetTypeArrayRank(fieldDef.FieldType, definition), -1);

            // Enum members whose escaped name passes the _g2099._g2117 check get a further "@"
            // prefix.
            if (definition.IsEnum && _g2099._g2117(nameEscaped))
            {
                nameEscaped = "@" + nameEscaped;
            }

            CodeMember field = new (CodeCategory.Fields, nameEscaped, typeFullNameEscaped, isProtectedMember, isStatic, definition, typeName, typeFullName, arity, false, false, suffixTypeFullName, genericArgs, null, 0, arrayDetails, false, isVbCode, false, false, false);
            // Every field passing the filters is added through AddField. Protected ones stop just
            // after this.
            AddField(typeName, field);

            if (isProtectedMember)
            {
                continue;
            }

            if (isStaticClass)
            {
                AddModuleField(nameEscaped, typeName, definition.Namespace, genericArgs.Length > 0);
            }

            AddMember(field);

            // In VB mode the fields of System.String enter the general member lookup, but not
            // fieldMembers, so ConvertFieldAccess never sees them.
            if (isVbCode && typeFullName == "System.String")
            {
                continue;
            }

            if (fieldMembers.TryGetValue(nameEscaped, out List<CodeMember> fields))
            {
                fields.Add(field);
            }
            else
            {
                fieldMembers.Add(nameEscaped, new List<CodeMember>() { field });
            }
        }
    }

    /// <summary>
    /// Registers one method, either a type's own method or an extension from a group. It links the
    /// method to its type's overloads, resolves static and instance hint keys, and files it into
    /// the return, parameter and identifier maps that the Convert methods search.
    /// </summary>
    private void GatherMethod(Mono.Cecil.TypeDefinition definition, bool isLinqType, MethodDefinition method, string typeFullName, string typeName, int arity, bool isStaticClass, Collection<Mono.Cecil.GenericParameter> typeDefGenericParams, ref Dictionary<string, StaticMethodHint> staticMethodHints, ref HashSet<string> instanceMethodKeys, ref HashSet<string> unconstrainedMethodNames, ref Dictionary<string, Identifier> methodIdentifiers, bool isExtension)
    {
        // The filter order decides what is gathered: private and internal methods, constructors,
        // special-name methods such as accessors, ignored names, and (in C# mode) excluded names
        // all return early.
        if (!method.IsPublic && !method.IsFamily && !method.IsFamilyOrAssembly)
        {
            return;
        }

        if (method.IsConstructor)
        {
            return;
        }

        if (method.IsSpecialName)
        {
            return;
        }

        if (CodeDictionaries.IsIgnoredMethodName(method.Name))
        {
            // The single exception to the ignored-name rule is ToString on System.Convert in VB
            // mode, which is kept.
            if (!isVbCode || typeFullName != "System.Convert" || method.Name != "ToString")
            {
                return;
            }
        }

        if (!isVbCode && IsExcludedMemberName(method.Name))
        {
            return;
        }

        string nameEscaped;
        if (_g2099._g2128(method.Name) || _g2099._g2122(method.Name))
        {
            nameEscaped = "@" + method.Name;
        }
        else
        {
            nameEscaped = method.Name;
        }

        bool isProtectedMember = method.IsFamily;

        // For void methods the return type strings stay empty, which later makes
        // genericArgs2.Length zero for the generic flags.
        bool returns = (method.ReturnType.Name != "Void");
        string typeFullName2, suffixTypeFullName2, genericArgs2;
        if (returns)
        {
            CecilUtilities.GetTypeNames(method.ReturnType, out typeFullName2, out suffixTypeFullName2, out genericArgs2);
        }
        else
        {
            typeFullName2 = "";
            suffixTypeFullName2 = "";
            genericArgs2 = "";
        }

        Collection<ParameterDefinition> paramCollection2 = method.Parameters;
        Collection<Mono.Cecil.GenericParameter> methodGenericParams;
        if (isLinqType)
        {
            // On LINQ types, a return type that is exactly "TSource" is renamed to "T" as a whole
            // word in all three strings, and method generic parameters are dropped for the
            // array-detail and parameter lookups.
            if (typeFullName2 == "TSource")
            {
                methodGenericParams = null;
                typeFullName2 = VariableConverter.ReplaceWord(typeFullName2, "TSource", "T", true, true);
                suffixTypeFullName2 = VariableConverter.ReplaceWord(suffixTypeFullName2, "TSource", "T", true, true);
                genericArgs2 = VariableConverter.ReplaceWord(genericArgs2, "TSource", "T", true, true);
            }
            else
            {
                methodGenericParams = method.GenericParameters;
            }
        }
        else
        {
            methodGenericParams = method.GenericParameters;
        }

        if (isLinqType)
        {
            if (nameEscaped == "AsQueryable")
            {
                // The key concatenates full name and arity. Example:
                // System.Collections.Generic.List`1 with arity 1 gives
                // "System.Collections.Generic.List`11". Because the set is static, registration
                // happens at most once per process for each key.
                if (!uniqueTypesWithGenericParamsWithExtensionMethods.Contains(typeFullName + arity.ToString()))
                {
                    uniqueTypesWithGenericParamsWithExtensionMethods.Add(typeFullName + arity.ToString());
                    // The type is also skipped when the base class reports it as an already
                    // registered generic type.
                    if (!IsGenericTypeRegistered(typeFullName, typeName, arity))
                    {
                        AddAsQueryableType(typeName, typeFullName, arity);
                    }
                }
            }
            else if (nameEscaped == "AsEnumerable")
            {
                if (!uniqueTypesWithGenericParamsWithOverloadedExtensionMethods.Contains(typeFullName + arity.ToString()))
                {
                    uniqueTypesWithGenericParamsWithOverloadedExtensionMethods.Add(typeFullName + arity.ToString());
                    if (!IsGenericTypeRegistered(typeFullName, typeName, arity))
                    {
                        AddAsEnumerableType(typeName, typeFullName, arity);
                    }
                }
            }
        }

        ArrayDetails returnArrayDetails;
        if (returns)
        {
            // Array details are only computed for methods that return a value. Void methods carry
            // null.
            returnArrayDetails = CecilUtilities.GetArrayDetails(typeDefGenericParams, methodGenericParams, typeFullName2, suffixTypeFullName2);
        }
        else
        {
            returnArrayDetails = null;
        }

        List<Parameter> parameters = CecilUtilities.GetParameters(paramCollection2, methodGenericParams, typeDefGenericParams, out int requiredParamsCount, out bool hasParamArray);
        int methodParamsArity = parameters == null ? 0 : parameters.Count;
        bool isStatic;
        // Extension methods become instance members of the extended type. The first parameter is
        // the extended value itself, so it is removed and both counts drop by one. Example:
        // Where(source, predicate) ends with arity 1.
        if (isLinqType)
        {
            isStatic = false;
            methodParamsArity--;
            requiredParamsCount--;
            parameters.RemoveAt(0);
        }
        else
        {
            isStatic = method.IsStatic;
        }

        bool hasGenericParameters = methodGenericParams != null && methodGenericParams.Count > 0;
        // Built with the escaped name, the return type strings, the adjusted parameters and
        // counts, and the extension and generic flags.
        CodeMember memberFunction = new (CodeCategory.Methods, nameEscaped, typeFullName2, isProtectedMember, isStatic, definition, typeName, typeFullName, arity, false, false, suffixTypeFullName2, genericArgs2, parameters, requiredParamsCount, returnArrayDetails, returns, isVbCode, method.IsAbstract, isExtension, hasGenericParameters);
        // Each new method is linked as an overload of all methods already gathered for the same
        // TypeDefinition, then appended. This keeps the list in gathering order for
        // RemoveHiddenMembers.
        if (typeDefMethodIdentifiersDict.TryGetValue(definition, out List<CodeMember> typeMethods))
        {
            memberFunction.AddOverloads(typeMethods);
            typeMethods.Add(memberFunction);
        }
        else
        {
            typeMethods = new () { memberFunction };
            typeDefMethodIdentifiersDict.Add(definition, typeMethods);
        }

        // Key is name plus adjusted arity. Example: Parse with one parameter gives "Parse1", so
        // overloads with different arities get separate hints.
        string key = nameEscaped + methodParamsArity.ToString();
        if (isStatic)
        {
            if (staticMethodHints == null)
            {
                staticMethodHints = new ();
            }

            // A static hint is added only if neither a static nor an instance method with this key
            // was seen earlier for this type or group.
            if (!staticMethodHints.ContainsKey(key) && (instanceMethodKeys == null || !instanceMethodKeys.Contains(key)))
            {
                staticMethodHints.Add(key, new StaticMethodHint(nameEscaped, false, false, returns, methodParamsArity, requiredParamsCount, false, genericArgs2.Length > 0, isVbCode ? CodeOrigin.Framework : CodeOrigin.CustomAssemblyCode, hasGenericParameters));
            }
        }
        else
        {
            if (instanceMethodKeys == null)
            {
                instanceMethodKeys = new ();
            }

            if (!instanceMethodKeys.Contains(key))
            {
                instanceMethodKeys.Add(key);
            }

            // An instance method removes any static hint with its key, so instance wins whichever
            // order the two are met in.
            if (staticMethodHints != null && staticMethodHints.ContainsKey(key))
            {
                staticMethodHints.Remove(key);
            }
        }

        // Protected methods are still added to the type's method table here, but stop before the
        // public lookups below.
        AddMethod(typeName, memberFunction, method.IsAbstract);

        if (isProtectedMember)
        {
            return;
        }

        if (isStaticClass)
        {
            AddModuleMethod(nameEscaped, typeName, methodParamsArity, requiredParamsCount, definition.Namespace, returns, false, genericArgs2.Length > 0, hasGenericParameters);
        }

        bool isArrayEnumerator, isConstrained;
        if (returns)
        {
            isArrayEnumerator = method.ReturnType.IsArray;
            AddMember(memberFunction);

            // Returning methods always go to the member lookup. Zero-argument methods with
            // conversion names are not placed in returningMethods.
            if (methodParamsArity != 0 || !CodeDictionaries.IsConversionMethodName(nameEscaped))
            {
                if (returningMethods.TryGetValue(memberFunction.Name, out List<CodeMember> memberFunctions))
                {
                    memberFunctions.Add(memberFunction);
                }
                else
                {
                    returningMethods.Add(memberFunction.Name, new List<CodeMember>() { memberFunction });
                }
            }
        }
        else
        {
            isArrayEnumerator = false;
        }

        // A method counts as constrained when it has no parameters or its first parameter is
        // optional. Any other method has its name recorded as unconstrained for MarkListed.
        if (methodParamsArity == 0)
        {
            isConstrained = true;
        }
        else
        {
            if (parameters[0].IsOptional)
            {
                isConstrained = true;
            }
            else
            {
                isConstrained = false;
                if (unconstrainedMethodNames == null)
                {
                    unconstrainedMethodNames = new ();
                }

                unconstrainedMethodNames.Add(nameEscaped);
            }

            // In VB mode, methods on System.Convert whose name starts with the word "To" are kept
            // out of methodsWithParams. Every other method with parameters goes in.
            if (!isVbCode || typeFullName != "System.Convert" || !CodeText.StartsWithWord(nameEscaped, "To"))
            {
                if (methodsWithParams.TryGetValue(nameEscaped, out List<CodeMember> methodsReturningTypes))
                {
                    methodsReturningTypes.Add(memberFunction);
                }
                else
                {
                    methodsWithParams.Add(nameEscaped, new List<CodeMember>() { memberFunction });
                }
            }
        }

        // Identifiers are made for constrained methods, and for methods whose only parameter is a
        // params array. Returning boolean-constrained names and void boolean-effected names are
        // excluded.
        if (isConstrained || hasParamArray && methodParamsArity == 1)
        {
            if (!returns || !LinqTypeData.IsBooleanConstrainedMethod(nameEscaped))
            {
                if (returns || !LinqTypeData.IsBooleanEffectedMethod(nameEscaped))
                {
                    if (methodIdentifiers == null)
                    {
                        methodIdentifiers = new ();
                    }

                    // Only the first qualifying overload of a name within this type or group
                    // becomes its identifier.
                    if (!methodIdentifiers.ContainsKey(nameEscaped))
                    {
                        // The generic parameter count comes from the declaring definition, not
                        // from the method's own generic parameters.
                        Identifier identifier = new (nameEscaped, returns, typeFullName, definition.HasGenericParameters ? definition.GenericParameters.Count : 0, isStatic, isArrayEnumerator, hasGenericParameters, false);
                        methodIdentifiers.Add(nameEscaped, identifier);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Removes every member flagged ShouldRemove from the four name lookups and from its type's
    /// method list, then relinks the overloads of every type that lost something. Run it after all
    /// gathering is finished.
    /// </summary>
    public void RemoveHiddenMembers()
    {
        HashSet<Mono.Cecil.TypeDefinition> typesRemoved = new ();
        foreach (string memberName in memberLookup.Keys)
        {
            for (int ctr = 0; ctr < memberLookup[memberName].Count; ctr++)
            {
                if (memberLookup[memberName][ctr].ShouldRemove)
                {
                    Mono.Cecil.TypeDefinition typeDefinition = memberLookup[memberName][ctr].TypeDefinition;
                    typesRemoved.Add(typeDefinition);

                    if (typeDefMethodIdentifiersDict.TryGetValue(typeDefinition, out List<CodeMember> methodIdentifiers))
                    {
                        methodIdentifiers.Remove(memberLookup[memberName][ctr]);
                    }

                    memberLookup[memberName].RemoveAt(ctr);
                    // Example: removing index 2 from a list of four moves the old index 3 down to
                    // 2, so the counter steps back to check that slot next.
                    ctr--; // Set counter back as we remove this index.
                }
            }
        }

        foreach (string memberName in typeMemberLookup.Keys)
        {
            for (int ctr = 0; ctr < typeMemberLookup[memberName].Count; ctr++)
            {
                if (typeMemberLookup[memberName][ctr].ShouldRemove)
                {
                    Mono.Cecil.TypeDefinition typeDefinition = typeMemberLookup[memberName][ctr].TypeDefinition;
                    typesRemoved.Add(typeDefinition);

                    if (typeDefMethodIdentifiersDict.TryGetValue(typeDefinition, out List<CodeMember> methodIdentifiers))
                    {
                        methodIdentifiers.Remove(typeMemberLookup[memberName][ctr]);
                    }

                    typeMemberLookup[memberName].RemoveAt(ctr);
                    ctr--; // Set counter back as we remove this index.
                }
            }
        }

        foreach (string memberName in returningMethods.Keys)
        {
            for (int ctr = 0; ctr < returningMethods[memberName].Count; ctr++)
            {
                if (returningMethods[memberName][ctr].ShouldRemove)
                {
                    Mono.Cecil.TypeDefinition typeDefinition = returningMethods[memberName][ctr].TypeDefinition;
                    typesRemoved.Add(typeDefinition);

                    if (typeDefMethodIdentifiersDict.TryGetValue(typeDefinition, out List<CodeMember> methodIdentifiers))
                    {
                        methodIdentifiers.Remove(returningMethods[memberName][ctr]);
                    }

                    returningMethods[memberName].RemoveAt(ctr);
                    ctr--; // Set counter back as we remove this index.
                }
            }
        }

        foreach (string memberName in methodsWithParams.Keys)
        {
            for (int ctr = 0; ctr < methodsWithParams[memberName].Count; ctr++)
            {
                if (methodsWithParams[memberName][ctr].ShouldRemove)
                {
                    Mono.Cecil.TypeDefinition typeDefinition = methodsWithParams[memberName][ctr].TypeDefinition;
                    typesRemoved.Add(typeDefinition);

                    if (typeDefMethodIdentifiersDict.TryGetValue(typeDefinition, out List<CodeMember> methodIdentifiers))
                    {
                        methodIdentifiers.Remove(methodsWithParams[memberName][ctr]);
                    }

                    methodsWithParams[memberName].RemoveAt(ctr);
                    ctr--; // Set counter back as we remove this index.
                }
            }
        }

        // Only types that lost a member are relinked. Types untouched by the pruning keep their
        // existing overload links.
        foreach (Mono.Cecil.TypeDefinition definition in typesRemoved)
        {
            if (typeDefMethodIdentifiersDict.TryGetValue(definition, out List<CodeMember> methodIdentifiers))
            {
                List<CodeMember> filteredMethodIdentifiers = new ();
                foreach (CodeMember methodIdentifier in methodIdentifiers)
                {
                    // Old links may point at removed members, so each member's overloads are
                    // cleared before relinking.
                    if (methodIdentifier.IsOverloaded)
                    {
                        methodIdentifier.ClearOverloads();
                    }

                    // Each member is linked to all the members before it in the list. Example: [A,
                    // C] after removing B gives A no overloads and C the overload A.
                    if (filteredMethodIdentifiers.Count > 0)
                    {
                        methodIdentifier.AddOverloads(filteredMethodIdentifiers);
                    }
                    filteredMethodIdentifiers.Add(methodIdentifier);
                }
            }
        }
    }

    /// <summary>
    /// VB-only pass over every type in the loaded assembly. It stops at once when there is no
    /// assembly or when cancellation is requested, and it checks for cancellation again before each
    /// type.
    /// </summary>
    public void GatherVbExtensionMethods()
    {
        if (assemblyDefinition == null)
        {
            return;
        }

        if (App.IsCancelling)
        {
            return;
        }

        if (!isVbCode)
        {
            return;
        }

        foreach (Mono.Cecil.TypeDefinition definition in CecilUtilities.GetTypes(assemblyDefinition))
        {
            if (App.IsCancelling)
            {
                return;
            }

            IReadOnlyList<ExtensionGroup> groups = ExtensionMethodGatherer.GetVbExtensionGroups(definition);
            if (groups != null)
            {
                foreach (ExtensionGroup group in groups)
                {
                    GatherExtensionGroup(definition, group);
                }
            }
        }
    }

    /// <summary>
    /// Same pass for all modes, using the general extension groups. Each group is gathered against
    /// its defining type.
    /// </summary>
    public void GatherExtensionMethods()
    {
        if (assemblyDefinition == null)
        {
            return;
        }

        if (App.IsCancelling)
        {
            return;
        }

        foreach (Mono.Cecil.TypeDefinition definition in CecilUtilities.GetTypes(assemblyDefinition))
        {
            if (App.IsCancelling)
            {
                return;
            }

            IReadOnlyList<ExtensionGroup> groups = ExtensionMethodGatherer.GetExtensionGroups(definition);
            if (groups != null)
            {
                foreach (ExtensionGroup group in groups)
                {
                    GatherExtensionGroup(definition, group);
                }
            }
        }
    }

    /// <summary>
    /// Gathers one extension group as LINQ-style instance methods of the extended type. The lazy
    /// collections are fresh for each group, so the key de-duplication and first-identifier rules
    /// apply per group, not per defining type.
    /// </summary>
    private void GatherExtensionGroup(Mono.Cecil.TypeDefinition definition, ExtensionGroup group)
    {
        Dictionary<string, Identifier> methodIdentifiers = null;
        HashSet<string> unconstrainedMethodNames = null;
        Dictionary<string, StaticMethodHint> staticMethodHints = null;
        HashSet<string> instanceMethodKeys = null;

        // Looked up by the defining type's full name. When that type has a Count property,
        // extension methods named Count are skipped.
        bool hasCountProperty = classesWithProperties.Contains(definition.FullName);
        for (int methodIndex = 0; methodIndex < group.Methods.Length; methodIndex++)
        {
            if (App.IsCancelling)
            {
                return;
            }

            if (!hasCountProperty || group.Methods[methodIndex].Name != "Count")
            {
                // The group supplies the extended type's names, arity and generic parameters.
                // isLinqType is true, so the first parameter is dropped, and isStaticClass is
                // false, so no module entries are made.
                GatherMethod(definition, true, group.Methods[methodIndex], group.TypeFullName, group.TypeName, group.Arity, false, group.GenericParameters, ref staticMethodHints, ref instanceMethodKeys, ref unconstrainedMethodNames, ref methodIdentifiers, group.IsExtension);
            }
        }

        // Publishes the group's identifiers the same way GatherTypeMembers does: MarkListed first,
        // then append to knownIdentifiers.
        if (methodIdentifiers != null)
        {
            Identifier.MarkListed(methodIdentifiers, unconstrainedMethodNames);

            foreach (string key in methodIdentifiers.Keys)
            {
                Identifier identifier = methodIdentifiers[key];
                if (knownIdentifiers.TryGetValue(key, out List<Identifier> identifiers))
                {
                    identifiers.Add(identifier);
                }
                else
                {
                    knownIdentifiers.Add(key, new List<Identifier>() { identifier });
                }
            }
        }
    }

    /// <summary>
    /// Applies every collected indexed property to the text in turn. There is no early exit, so
    /// several properties can each rewrite their own accesses.
    /// </summary>
    public void ConvertIndexedProperties(ref string PseudoProgram, bool isVB, string firstThingTypeFullName)
    {
        for (int index = 0; index < indexedProperties.Count; index++)
        {
            indexedProperties[index].ConvertAccesses(ref PseudoProgram, isVB, firstThingTypeFullName, isVbCode);
        }
    }

    /// <summary>
    /// Tries each constructor registered under the short type name, and returns true on the first
    /// one that rewrites the call.
    /// </summary>
    public bool ConvertConstructorCall(ref string PseudoProgram, StringBuilder declarationPatternMatchBuilder, List<string> genericArgList, int whitespaceMatchCount, string accessingTypeName, string accessingTypeFullName, int accessingTypeLastIndex, ref bool isValueTemplateType, bool isRequestingFullHints, HintRequestFormat requestingSendFormat)
    {
        if (constructorMembers.TryGetValue(accessingTypeName, out List<CodeMember> constructors))
        {
            foreach (CodeMember constructor in constructors)
            {
                // The required argument count is worked out from the current text for each
                // candidate before that candidate is tried.
                int requiredArgCount = _g3115._g3168(PseudoProgram, accessingTypeName, accessingTypeLastIndex, true);
                if (constructor.ConvertConstructorCall(ref PseudoProgram, requiredArgCount, accessingTypeFullName, accessingTypeLastIndex, declarationPatternMatchBuilder, genericArgList, whitespaceMatchCount, ref isValueTemplateType, isRequestingFullHints, requestingSendFormat))
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Tries each parameterised method registered under accessingTypeName, and returns on the first
    /// successful argument conversion.
    /// </summary>
    public bool ConvertMethodCall(ref string PseudoProgram, StringBuilder declarationPatternMatchBuilder, List<string> genericArgList, int whitespaceMatchCount, bool isCurrentLinqInMemberInvocation, string accessingTypeFullName, string accessingTypeName, int accessingTypeLastIndex, ref bool isValueTemplateType, bool isRequestingFullHints, HintRequestFormat requestingSendFormat)
    {
        if (methodsWithParams.TryGetValue(accessingTypeName, out List<CodeMember> methods))
        {
            foreach (CodeMember method in methods)
            {
                if (method.ConvertArguments(ref PseudoProgram, accessingTypeLastIndex, accessingTypeFullName, isCurrentLinqInMemberInvocation, declarationPatternMatchBuilder, genericArgList, whitespaceMatchCount, isVbCode, ref isValueTemplateType, isRequestingFullHints, requestingSendFormat))
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Registers an enumerable type under its short name, allowing several entries per name, and
    /// under its full name, keeping only the first.
    /// </summary>
    private void AddEnumerableType(string typeFullName, string typeName, int arity)
    {
        EnumerableTypeInfo enumerableType = new (typeFullName, arity);
        if (methodsThatReturnTypeWithGenericParams.TryGetValue(typeName, out List<EnumerableTypeInfo> enumerableTypes))
        {
            enumerableTypes.Add(enumerableType);
        }
        else
        {
            methodsThatReturnTypeWithGenericParams.Add(typeName, new List<EnumerableTypeInfo>());
            methodsThatReturnTypeWithGenericParams[typeName].Add(enumerableType);
        }

        if (!staticGenericMethodsReturnedTypes.ContainsKey(typeFullName))
        {
            staticGenericMethodsReturnedTypes.Add(typeFullName, enumerableType);
        }
    }

    /// <summary>
    /// True only when the short name is known and the base lookup finds an entry matching both full
    /// name and arity in that name's list.
    /// </summary>
    public bool IsEnumerableType(string typeFullName, string typeName, int arity)
    {
        return methodsThatReturnTypeWithGenericParams.TryGetValue(typeName, out List<EnumerableTypeInfo> enumerableTypes) && GenericTypeLookup.Find<EnumerableTypeInfo>(typeFullName, arity, enumerableTypes) != null;
    }

    /// <summary>
    /// Checks the full name alone, ignoring arity.
    /// </summary>
    public bool IsEnumerableTypeFullName(string typeFullName)
    {
        return staticGenericMethodsReturnedTypes.ContainsKey(typeFullName);
    }

    /// <summary>
    /// Queryable counterpart of AddEnumerableType, with the same list-per-short-name and
    /// first-wins-per-full-name rules.
    /// </summary>
    private void AddQueryableType(string typeFullName, string typeName, int arity)
    {
        QueryableTypeInfo queryableType = new (typeFullName, arity);
        if (methodsThatContainedTypeWithGenericParams.TryGetValue(typeName, out List<QueryableTypeInfo> queryableTypes))
        {
            queryableTypes.Add(queryableType);
        }
        else
        {
            methodsThatContainedTypeWithGenericParams.Add(typeName, new List<QueryableTypeInfo>());
            methodsThatContainedTypeWithGenericParams[typeName].Add(queryableType);
        }

        if (!staticGenericMethodsContainedTypes.ContainsKey(typeFullName))
        {
            staticGenericMethodsContainedTypes.Add(typeFullName, queryableType);
        }
    }

    /// <summary>
    /// Same two-step match as IsEnumerableType, against the queryable lists.
    /// </summary>
    public bool IsQueryableType(string typeFullName, string typeName, int arity)
    {
        return methodsThatContainedTypeWithGenericParams.TryGetValue(typeName, out List<QueryableTypeInfo> queryableTypes) && GenericTypeLookup.Find<QueryableTypeInfo>(typeFullName, arity, queryableTypes) != null;
    }

    public bool IsQueryableTypeFullName(string typeFullName)
    {
        return staticGenericMethodsContainedTypes.ContainsKey(typeFullName);
    }

    /// <summary>
    /// Registers a type found to receive AsQueryable. GatherMethod guards the call with the static
    /// key set, so each full name and arity reaches here at most once per process.
    /// </summary>
    private void AddAsQueryableType(string typeName, string typeFullName, int arity)
    {
        LinqConversionType linqAsQueryableMethod = new (typeFullName, arity);
        if (methodsAsQueryableContainedTypes.TryGetValue(typeName, out List<LinqConversionType> linqAsQueryableMethods))
        {
            linqAsQueryableMethods.Add(linqAsQueryableMethod);
        }
        else
        {
            methodsAsQueryableContainedTypes.Add(typeName, new List<LinqConversionType>());
            methodsAsQueryableContainedTypes[typeName].Add(linqAsQueryableMethod);
        }

        if (!staticGenericAsQueryableMethodsContainedTypes.ContainsKey(typeFullName))
        {
            staticGenericAsQueryableMethodsContainedTypes.Add(typeFullName, linqAsQueryableMethod);
        }
    }

    /// <summary>
    /// AsEnumerable counterpart, kept in its own pair of maps.
    /// </summary>
    private void AddAsEnumerableType(string typeName, string typeFullName, int arity)
    {
        LinqConversionType linqAsEnumerableMethod = new (typeFullName, arity);
        if (methodsAsEnumerableContainedTypes.TryGetValue(typeName, out List<LinqConversionType> linqAsEnumerableMethods))
        {
            linqAsEnumerableMethods.Add(linqAsEnumerableMethod);
        }
        else
        {
            methodsAsEnumerableContainedTypes.Add(typeName, new List<LinqConversionType>());
            methodsAsEnumerableContainedTypes[typeName].Add(linqAsEnumerableMethod);
        }

        if (!staticGenericAsEnumerableMethodsContainedTypes.ContainsKey(typeFullName))
        {
            staticGenericAsEnumerableMethodsContainedTypes.Add(typeFullName, linqAsEnumerableMethod);
        }
    }

    public bool HasAsEnumerableType(string typeFullName, string typeName, int arity)
    {
        return methodsAsEnumerableContainedTypes.TryGetValue(typeName, out List<LinqConversionType> asEnumerables) && GenericTypeLookup.Find<LinqConversionType>(typeFullName, arity, asEnumerables) != null;
    }

    /// <summary>
    /// Compares arity only with the first entry registered under the full name. A second arity for
    /// the same name is not found.
    /// </summary>
    public bool HasAsEnumerableTypeFullName(string typeFullName, int arity)
    {
        return staticGenericAsEnumerableMethodsContainedTypes.TryGetValue(typeFullName, out LinqConversionType linqAsEnumerableMethod) && linqAsEnumerableMethod.Arity == arity;
    }

    public bool HasAsQueryableType(string typeFullName, string typeName, int arity)
    {
        return methodsAsQueryableContainedTypes.TryGetValue(typeName, out List<LinqConversionType> asQueryables) && GenericTypeLookup.Find<LinqConversionType>(typeFullName, arity, asQueryables) != null;
    }

    public bool HasAsQueryableTypeFullName(string typeFullName, int arity)
    {
        return staticGenericAsQueryableMethodsContainedTypes.TryGetValue(typeFullName, out LinqConversionType linqAsQueryableMethod) && linqAsQueryableMethod.Arity == arity;
    }

    /// <summary>
    /// Returns the parameters recorded from the delegate's Invoke method. It returns null when no
    /// delegate with that full name and arity was gathered.
    /// </summary>
    public IReadOnlyList<Parameter> GetDelegateParameters(string typeFullName, int arity)
    {
        DelegateType delegateType = GetDelegate(typeFullName, arity);
        if (delegateType != null)
        {
            return delegateType.Parameters;
        }

        return null;
    }

    /// <summary>
    /// Full name and arity of an enumerable type, in the IGenericTypeInfo shape that
    /// GenericTypeLookup.Find matches against.
    /// </summary>
    private sealed class EnumerableTypeInfo : IGenericTypeInfo
    {
        public int Arity { get; }

        public string Name { get; }

        public EnumerableTypeInfo(string name, int arity)
        {
            Name = name;
            Arity = arity;
        }
    }

    /// <summary>
    /// Full name and arity of a queryable type, for the same lookup.
    /// </summary>
    private sealed class QueryableTypeInfo : IGenericTypeInfo
    {
        public int Arity { get; }

        public string Name { get; }

        public QueryableTypeInfo(string name, int arity)
        {
            Name = name;
            Arity = arity;
        }
    }
}
