/*
 * Describes a method parameter for the conversion, with ParameterDescriptor and ParameterInfo as
 * global aliases of the same class. The constructor stores the name, flags and raw type parts, may
 * swap the type name for one a lookup returns, derives the converted suffix and qualifier, and
 * builds a TypeConversionAdjuster from the type parts. Only after that does it convert the default
 * value through that adjuster. ReloadFromSourceLine re-reads the type parts from the recorded line
 * and rebuilds the same derived values, and Clone reassigns the category set and source line on
 * its copy.
 */
global using ParameterDescriptor = MethodParameter;
global using ParameterInfo = MethodParameter;

internal sealed class MethodParameter
{
	public string Name
	{
		get;
	}
	public bool HasDefaultValue
	{
		get;
	}
	public bool IsByRef
	{
		get;
	}
	public bool IsOut
	{
		get;
	}
	public bool IsParamArray
	{
		get;
	}
	public string DefaultValue
	{
		get;
		private set;
	}
	public string ConvertedQualifier
	{
		get;
		private set;
	}
	public string ConvertedSuffix
	{
		get;
		private set;
	}
	public LineReference SourceLine
	{
		get;
		private set;
	}
	public string TypeName
	{
		get;
		private set;
	}
	public string TypeSuffix
	{
		get;
		private set;
	}
	public string TypeQualifier
	{
		get;
		private set;
	}
	public TypeConversionAdjuster Descriptor
	{
		get;
		private set;
	}
	public System.Collections.Generic.HashSet<TypeCategory> TypeCategories
	{
		get;
		private set;
	} = new System.Collections.Generic.HashSet<TypeCategory>();

	public MethodParameter(string name, bool isByRef, bool isOut, string defaultValue, string typeName, string typeQualifier, string typeSuffix, LineReference sourceLine, bool isParamArray)
	{
		// cachedI is 0 for an empty suffix; the lookup gets it with the type name, and when the
		// lookup succeeds its out value becomes TypeName.
		int cachedI = typeSuffix.Length > 0 ? _g2059._g2068(typeSuffix) : 0;

		string lambdaState;
		if (_g4564._g3835.Copyright_LorriVik_g4651(typeName, cachedI, out lambdaState))
		{
			TypeName = lambdaState;
		}
		else
		{
			TypeName = typeName;
		}

		TypeQualifier = typeQualifier;
		TypeSuffix = typeSuffix;
		SourceLine = sourceLine;
		Name = name;
		IsByRef = isByRef;
		IsOut = isOut;
		// HasDefaultValue reflects the raw default before ConvertDefaultValue changes it; an empty
		// string means no default.
		HasDefaultValue = defaultValue.Length > 0;
		DefaultValue = defaultValue;
		IsParamArray = isParamArray;
		ConvertedSuffix = _g2059._g2073(TypeSuffix);
		ConvertedQualifier = OperandScanner._g2563(TypeQualifier);
		// Descriptor must exist here because the default is converted through it; that conversion
		// is passed the raw typeName, not a replaced TypeName.
		CreateDescriptor();

		if (defaultValue.Length > 0)
		{
			ConvertDefaultValue(Descriptor, typeName, typeQualifier, ref defaultValue);
			DefaultValue = defaultValue;
		}
	}

	public MethodParameter Clone
	{
		get
		{
			MethodParameter copy = (MethodParameter) this.MemberwiseClone();

			// MemberwiseClone is shallow, so these reference members are reassigned on the copy
			// from _g898._g717 and SourceLine.Clone.
			if (TypeCategories != null)
			{
				copy.TypeCategories = _g898._g717<TypeCategory>(TypeCategories);
			}

			if (SourceLine != null)
			{
				copy.SourceLine = SourceLine.Clone;
			}

			return copy;
		}
	}

	private void CreateDescriptor()
	{
		Descriptor = new TypeConversionAdjuster(TypeName, TypeSuffix, TypeQualifier);
	}

	public void ReloadFromSourceLine()
	{
		// A LineIndex of -1 or an empty line text leaves every type part unchanged.
		if (SourceLine.LineIndex > -1)
		{
			string lineText = TypeContext._g3835.GetGenericArgument(SourceLine.LineIndex);

			if (lineText.Length > 0)
			{
				SourceLine.Reset();

				string param, paramType, body;
				// The three outputs are taken as type name, suffix and qualifier in that order;
				// only the name goes through ConvertTypeName.
				OperandScanner._g2528(lineText, out param, out paramType, out body);

				TypeName = TypeNameConverter.ConvertTypeName(param);
				TypeSuffix = paramType;
				TypeQualifier = body;
				ConvertedSuffix = _g2059._g2073(TypeSuffix);
				ConvertedQualifier = OperandScanner._g2563(TypeQualifier);
				CreateDescriptor();
			}
		}
	}

	public void ResolveNullDefault()
	{
		// Only a null default with an empty qualifier and a non-nullable descriptor is replaced,
		// by the value _g1012._g1017 gives for the intrinsic kind, or for the type name and suffix
		// when that kind is Unspecified.
		if (DefaultValue == "null" && TypeQualifier.Length == 0)
		{
			if (!(Descriptor != null && Descriptor.IsNullable))
			{
				string defaultValue;
				if (Descriptor.IntrinsicType != PrimitiveKind.Unspecified)
				{
					defaultValue = _g1012._g1017(Descriptor.IntrinsicType);
				}
				else
				{
					defaultValue = _g1012._g1017(TypeName, TypeSuffix, true);
				}

				DefaultValue = defaultValue;
			}
		}
	}

	public static void ConvertDefaultValue(TypeConversionAdjuster descriptor, string typeName, string typeQualifier, ref string defaultValue)
	{
		if (typeQualifier.Length == 0)
		{
			// With an empty qualifier, a "" default on a type whose category is Object becomes
			// null and is not adjusted further; other values go through the descriptor, then get
			// ControlChars and Constants members qualified. A non-empty qualifier leaves the value
			// unchanged.
			if (defaultValue == "\"\"" && _g2770._g2833(typeName) == TypeCategory.Object)
			{
				defaultValue = "null";
				return;
			}

			if (descriptor != null)
			{
				descriptor.AdjustValue(ref defaultValue, false);
			}

			_g3470.QualifyModuleMembers(ref defaultValue, false, "ControlChars");
			_g3470.QualifyModuleMembers(ref defaultValue, false, "Constants");
		}
	}

	// the names ParameterDescriptor and ParameterInfo callers use (the type suffix holds the type arguments, the qualifier the array suffix)
	public string GenericArguments => TypeSuffix;
	public string ArrayBounds => TypeQualifier;
	public string GenericSuffix => ConvertedSuffix;
	public string ArraySuffix => ConvertedQualifier;
	public LineReference Key => SourceLine;
	public LineReference TypeArguments => SourceLine;
	public TypeConversionAdjuster Converter => Descriptor;
	public bool IsOptional => HasDefaultValue;
	public void Reset() => ReloadFromSourceLine();

	// VB names ignore case
	public bool NameEquals(string name) => string.Equals(Name, name, System.StringComparison.OrdinalIgnoreCase);

	// the parameter's type in C# form; hasType: it has a declared type
	public void GetTypeParts(out string typeName, out bool hasType, out string typeArguments, out string arraySuffix)
	{
		typeName = TypeName;
		// hasType is false when TypeName is empty; the type arguments and array suffix come from
		// the converted forms.
		hasType = TypeName.Length > 0;
		typeArguments = ConvertedSuffix;
		arraySuffix = ConvertedQualifier;
	}
}
