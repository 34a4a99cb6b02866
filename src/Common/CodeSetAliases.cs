/*
Names CSharpCodeSet, CsInstantConvert and ConstructorMethod use for classes that exist under other names:
a module member and its qualification (Copyright_LorriVik_g3086/g3101), the parenthesis adder for members called without arguments
(MemberReferenceConverter), a static member for "using static" (StaticImportMember), a library member's parameter (MethodParameter),
the main pass state (_g4383), a library delegate (DelegateType), a library member (ConstructorMethod).
Outside the build until the classes they name are in it.
*/
global using ModuleMember = DeclaredMember;
global using Identifier = MemberReferenceConverter;
global using StaticMethodHint = StaticImportMember;
global using Parameter = MethodParameter;
global using ParameterMapping = MethodParameter;
global using HintRequestFormat = _g4383;
global using StatementContext = _g4383;
global using MemberMapping = DelegateType;
global using OverloadMapping = ConstructorMethod;
global using ArgumentConverter = TypeConversionAdjuster;
global using ArgumentHelper = ParameterConversion;
global using VariableConverter = CodeText;
global using InsertionPoint = BlockKind;
