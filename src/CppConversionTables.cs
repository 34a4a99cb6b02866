/*
 * Declares a set of static lookup tables: string-keyed maps to _g352 or _g384 values, ordered
 * string lists, hash sets for membership tests, and one character list. Every field is static
 * readonly, so each can be assigned only in a static initializer or the static constructor of this
 * partial class. After that the references never change, though the List, Dictionary and HashSet
 * objects themselves stay mutable.
 */
using System.Collections.Generic;

internal static partial class CppConversionTables
{
	/// <summary>
	/// Like the other readonly fields, this can only be set during static initialization, and it is
	/// false unless that sets it.
	/// </summary>
	private static readonly bool initialized;

	private static readonly Dictionary<string, _g352> primaryReplacements;
	private static readonly Dictionary<string, _g352> secondaryReplacements;

	private static readonly Dictionary<string, _g352> prefixReplacements;
	private static readonly Dictionary<string, _g352> suffixReplacements;

	private static readonly Dictionary<string, _g352> characterReplacements;

	private static readonly Dictionary<string, _g352> functionReplacements;

	private static readonly Dictionary<string, _g352> macroReplacements;
	private static readonly Dictionary<string, _g352> operatorReplacements;

	private static readonly List<string> removedTokens;

	private static readonly List<_g2800> includePatterns;

	private static readonly List<string> ignoredDirectives;
	private static readonly List<string> unsupportedDirectives;

	private static readonly List<string> pragmaKeywords;
	/// <summary>
	/// This is the only public member. As a getter-only auto-property it is set only during static
	/// initialization, and callers see it only through a read-only list interface.
	/// </summary>
	public static IReadOnlyList<string> HeaderExtensions { get; }
	private static readonly List<string> sourceExtensions;
	private static readonly List<string> standardNamespaces;

	/// <summary>
	/// Hash sets give constant-time membership checks and ignore duplicate additions, while the
	/// List fields above keep insertion order and allow repeats.
	/// </summary>
	private static readonly HashSet<string> knownHeaders;
	private static readonly HashSet<string> mappedHeaders;
	private static readonly HashSet<string> ignoredHeaders;
	private static readonly HashSet<string> reservedWords;
	private static readonly HashSet<string> typeModifiers;
	private static readonly HashSet<string> storageClasses;

	private static readonly Dictionary<string, _g352> typeReplacements;

	/// <summary>
	/// This and the maps below it hold _g384 values, a different value type from the _g352
	/// replacement maps.
	/// </summary>
	private static readonly Dictionary<string, _g384> variableTranslations;

	private static readonly Dictionary<string, _g384> functionTranslations;

	private static readonly Dictionary<string, _g384> memberTranslations;
	private static readonly Dictionary<string, _g384> operatorTranslations;

	private static readonly Dictionary<string, _g352> overrideReplacements;

	/// <summary>
	/// Typed as IReadOnlyList, so holders of these references get indexed reads without Add or
	/// Remove on the interface.
	/// </summary>
	private static readonly IReadOnlyList<string> streamNames;
	private static readonly IReadOnlyList<string> characterFunctions;
	private static readonly IReadOnlyList<string> numericTypes;

	private static readonly IReadOnlyList<string> operators;

	private static readonly IReadOnlyList<string> messageFunctions;
	private static readonly IReadOnlyList<string> sizedIntegerTypes;
	private static readonly IReadOnlyList<string> typeQualifiers;
	private static readonly IReadOnlyList<string> mathHeaders;

	private static readonly IReadOnlyList<string> conditionalKeywords;

	private static readonly IReadOnlyList<string> typeAliases;
	private static readonly IReadOnlyList<string> libraryFunctions;

	/// <summary>
	/// This is the only table of single characters rather than strings.
	/// </summary>
	private static readonly IReadOnlyList<char> specialCharacters;
}
