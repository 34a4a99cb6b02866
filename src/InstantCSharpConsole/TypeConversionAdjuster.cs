/*
 * Rewrites a C# expression string, produced from VB source, so that it fits a target type given as
 * a name, type arguments and an array suffix. The constructor classifies the target once: it
 * unwraps a nullable of an intrinsic type, chooses a default-value text and sets at most one
 * category flag. AdjustValue tries, in order, conditional branches, null-to-default, delegate
 * wrapping and array forms, then hands the value to the static ConvertTo* helper for the flagged
 * category. It returns true only when the text changed. AdjustAssignment finds the value on either
 * side of an operator in a line and splices the adjusted text back. The static settings
 * VbOptionSettings.OptionStrict and Options.ConversionOptions.SuppressCasting turn many of these
 * conversions off.
 */
global using ValueConverter = TypeConversionAdjuster;
global using TypeDescriptor = TypeConversionAdjuster;
using System;
using System.Collections.Generic;

internal sealed class TypeConversionAdjuster
{
    /// <summary>
    /// The target's type name. For a nullable whose argument is intrinsic, the constructor swaps in
    /// that argument's name, so casts built later name the underlying type.
    /// </summary>
    private readonly string _typeName;
    /// <summary>
    /// Any non-empty suffix makes the target an array for every check below, and AdjustValue then
    /// handles it only in its array branch.
    /// </summary>
    private readonly string _arraySuffix;
    /// <summary>
    /// Type arguments text. It is cleared to empty in the same nullable case, and while it is
    /// non-empty IntrinsicType stays None.
    /// </summary>
    private readonly string _typeArguments;
    /// <summary>
    /// Text used in place of a null value: default(T), a result of _g1012._g1017, or the
    /// null-marking constant of _g2099 for arrays and nullables.
    /// </summary>
    private readonly string _defaultValue;
    /// <summary>
    /// True when _defaultValue is the null-marking constant. AdjustValue then leaves a null value
    /// as it is instead of replacing it.
    /// </summary>
    private readonly bool _defaultIsNull;
    private readonly bool _isCharArray;
    private readonly bool _isObjectArray;
    /// <summary>
    /// Derived by _g3115._g3178 from the suffix and '['. Only values above 1 matter: with them,
    /// AdjustValue rebuilds nested "({" groups and the empty-array form.
    /// </summary>
    private readonly int _arrayRank;
    /// <summary>
    /// This flag and the ones down to _isDelegate are set only in the constructor, at most one per
    /// instance. AdjustValue's else-if chain picks a converter from them, and an instance with none
    /// set, or with only _isObject, takes the chain's final cast branch.
    /// </summary>
    private readonly bool _isObject;
    private readonly bool _isIntegral;
    private readonly bool _isEnum;
    private readonly bool _isDouble;
    private readonly bool _isFloat;
    private readonly bool _isString;
    private readonly bool _isChar;
    private readonly bool _isBoolean;
    private readonly bool _isDecimal;
    private readonly bool _isIntPtr;
    private readonly bool _isUIntPtr;
    private readonly bool _isDate;
    private readonly bool _isDelegate;

    /// <summary>
    /// The operators ConvertToBoolean splits a Boolean expression at. It converts both sides of the
    /// first one for which BracketMatching._g338 gives 0.
    /// </summary>
    private static readonly IReadOnlyList<string> LogicalOperators = new List<string>() { "&&", "||" };

    /// <summary>
    /// True only when the name has type arguments, no array suffix and _g2770.IsNullableQualifier
    /// accepts it. A nullable target keeps null values as null and passes the flag on to the
    /// helpers that take it.
    /// </summary>
    public bool IsNullable { get; }

    /// <summary>
    /// The intrinsic kind from _g2770._g2833. It is None for arrays, for generic types other than
    /// an unwrapped nullable, and for names that _g825._g832 matches with ')'.
    /// </summary>
    public _g352 IntrinsicType { get; }

    /// <summary>
    /// Order matters here. IntrinsicType must be known before the nullable check, the nullable
    /// unwrap must come before the default-value choice, and the array element flags are read
    /// before the category flags, whose branches return early.
    /// </summary>
    public TypeConversionAdjuster(string typeName, string typeArguments, string arraySuffix)
    {
        _typeName = typeName;
        _typeArguments = typeArguments;
        _arraySuffix = arraySuffix;

        // Any array suffix or type arguments make the target non-intrinsic even when the element
        // type is intrinsic, so an int array is never treated as an int.
        if (_arraySuffix.Length > 0 || _typeArguments.Length > 0)
            IntrinsicType = _g352.None;
        else if (_g825._g832(_typeName, ')'))
            IntrinsicType = _g352.None;
        else
            IntrinsicType = _g2770._g2833(_typeName);

        // Only generic, non-array types can be nullable. The IntrinsicType test always passes
        // here, because type arguments already forced None.
        if (_arraySuffix.Length == 0 && IntrinsicType == _g352.None && _typeArguments.Length > 0)
            IsNullable = _g2770.IsNullableQualifier(_typeName);

        if (IsNullable)
        {
            // The argument type is looked up. When it is intrinsic, the name becomes that argument
            // and the arguments are cleared, so the rest of the class sees the plain kind with
            // IsNullable set. A non-intrinsic argument leaves IntrinsicType at None and keeps the
            // name and arguments unchanged.
            string underlyingType = _g2059._g2074(_typeArguments);
            IntrinsicType = _g2770._g2833(underlyingType);
            if (IntrinsicType != _g352.None)
            {
                _typeName = underlyingType;
                _typeArguments = "";
            }
        }

        // These are element-type flags for array targets. They are looked up from the bare name
        // because IntrinsicType is None for every array.
        if (_arraySuffix.Length > 0)
        {
            switch (_g2770._g2833(_typeName))
            {
                case _g352.Char:
                    // Only a suffix of exactly "[]" counts, so a char[,] or char[][] target skips
                    // the ToCharArray rewrite in AdjustValue.
                    _isCharArray = _arraySuffix == "[]";
                    break;
                case _g352.Object:
                    // An object array of any suffix turns off the System.Array and object-value
                    // conversions at the start of AdjustValue's array branch.
                    _isObjectArray = true;
                    break;
            }
            _arrayRank = _g3115._g3178(_arraySuffix, '[');
        }

        // Arrays and nullables default to the null-marking constant. That sets _defaultIsNull and
        // so stops AdjustValue from replacing a null value.
        if (IsNullable || _arraySuffix.Length > 0)
        {
            _defaultValue = _g2099.Copyright_LorriVik_g2141;
            _defaultIsNull = true;
        }
        else if (IntrinsicType == _g352.None)
        {
            // For other non-intrinsic types, _g765 is built from the name and arguments. When
            // either of its two checked members is above -1, the default is written as default(T)
            // with the type name; otherwise _g1012._g1017 supplies it, and that result may be the
            // null-marking constant.
            _g765 genericInfo = new _g765(_typeName, _typeArguments);
            if (genericInfo._g688 > -1 || genericInfo.Copyright_LorriVik_g766 > -1)
                _defaultValue = "default(" + _typeName + ")";
            else
            {
                _defaultValue = _g1012._g1017(_typeName, _typeArguments, true);
                _defaultIsNull = _defaultValue == _g2099.Copyright_LorriVik_g2141;
            }
        }
        else
        {
            // Intrinsic kinds take their default text from _g1012._g1017, and _defaultIsNull
            // records whether that text is the null-marking constant.
            _defaultValue = _g1012._g1017(IntrinsicType);
            _defaultIsNull = _defaultValue == _g2099.Copyright_LorriVik_g2141;
        }

        // Non-intrinsic targets finish here. A name that _g1085._g128 accepts sets _isEnum;
        // otherwise only the exact name System.Delegate sets _isDelegate, and a bare Delegate or
        // any other name sets no flag.
        if (IntrinsicType == _g352.None)
        {
            if (_g1085._g128(_typeName))
                _isEnum = true;
            else
                _isDelegate = _typeName == "System.Delegate";
            return;
        }

        // The integral kinds that _g2770._g2824 groups share one flag and one converter. That
        // converter receives IntrinsicType to tell them apart.
        if (_g2770._g2824(IntrinsicType))
        {
            _isIntegral = true;
            return;
        }

        // Each remaining intrinsic kind maps to its own flag. A kind not listed leaves every flag
        // false, so AdjustValue uses its final branch for it.
        switch (IntrinsicType)
        {
            case _g352.Float:
                _isFloat = true;
                break;
            case _g352.Double:
                _isDouble = true;
                break;
            case _g352.Char:
                _isChar = true;
                break;
            case _g352.String:
                _isString = true;
                break;
            case _g352.Object:
                _isObject = true;
                break;
            case _g352.Boolean:
                _isBoolean = true;
                break;
            case _g352.Date:
                _isDate = true;
                break;
            case _g352.Decimal:
                _isDecimal = true;
                break;
            case _g352.IntPtr:
                _isIntPtr = true;
                break;
            case _g352.UIntPtr:
                _isUIntPtr = true;
                break;
        }
    }

    // typeOfValue: the target takes the value's own type (a 'var', an overloaded method's argument), so a conversion stays
    public bool AdjustValue(ref string value, bool isComparison, bool typeOfValue = false)
    {
        // A conditional value is split so that each branch is adjusted on its own.
        // AdjustConditionalBranches calls back into AdjustValue, so nested conditionals recurse.
        if (value != null && AdjustConditionalBranches(ref value))
            return true;

        // On a target that is not nullable and whose default is not null, a value equal to the
        // null-marking constant after trimming becomes _defaultValue. String targets keep the
        // null.
        if (!_defaultIsNull && IntrinsicType != _g352.String && value.Trim() == _g2099.Copyright_LorriVik_g2141)
        {
            value = _defaultValue;
            return true;
        }

        // A lambda assigned to a System.Delegate target gets an explicit Func or Action cast.
        // Comparisons are left alone.
        if (_isDelegate && !isComparison)
        {
            if (WrapLambdaInDelegate(ref value))
                return true;
        }

        // Array targets are handled entirely in this block, which returns on every path, so scalar
        // conversions never apply to an array target.
        if (_arraySuffix.Length > 0)
        {
            string sourceType, sourceTypeArguments, sourceArraySuffix;
            // This applies only to assignments to non-object arrays, and only when _g2770._g143
            // can work out the value's type.
            if (!isComparison && !_isObjectArray && _g2770._g143(value, out sourceType, out sourceTypeArguments, out sourceArraySuffix, false, false))
            {
                // A value typed as Array that goes to a concrete array type gets an explicit cast.
                // For example, name int with suffix [] turns arr into (int[])arr. An Array target
                // keeps the value as it is.
                if (sourceType == "System.Array" || sourceType == "Array")
                {
                    if (!(_typeName == "System.Array" || _typeName == "Array"))
                    {
                        value = "(" + _typeName + _typeArguments + _arraySuffix + ")" + value;
                        return true;
                    }
                }

                // An object value that is not itself an array goes to
                // CTypeClass.addAnOperatorIfNeeded, with the full target text and _g352.None. Its
                // result is used only when it reports a conversion.
                if (_g2770._g2833(sourceType) == _g352.Object && sourceArraySuffix.Length == 0)
                {
                    bool converted;
                    string conversion = CTypeClass.addAnOperatorIfNeeded(value, _typeName + _typeArguments + _arraySuffix, _g352.None, out converted);
                    if (converted)
                    {
                        value = conversion;
                        return true;
                    }
                }
            }

            // For targets with more than one bracket group, each "({" that _g3115._g3164 finds,
            // and for which BracketMatching._g323 returns a closing position, loses its '(' and
            // that closing character and gains a "new T...[] " prefix. The search resumes after
            // openPos, so inner groups are rewritten on later passes of the loop.
            if (_arrayRank > 1)
            {
                bool changed = false;
                string result = value;
                int openPos = -1;

                while ((openPos = _g3115._g3164(result, "({", openPos + 1, true)) > -1)
                {
                    int closePos = BracketMatching._g323(result, openPos);
                    if (closePos > -1)
                    {
                        changed = true;

                        // depth counts this "({" plus each one that follows it directly. For
                        // "({({1})})", nextPos starts at 2, where "({" raises depth to 2, and then
                        // stops at 4, where the text is "1}".
                        int nextPos = openPos + "({".Length;
                        int depth = 1;
                        // The bound result.Length - 2 keeps the two-character Substring inside the
                        // string.
                        while (nextPos < result.Length - 2 && result.Substring(nextPos, "({".Length) == "({")
                        {
                            depth++;
                            nextPos += "({".Length;
                        }

                        // The closing character is removed first. It lies after openPos, so
                        // removing it leaves openPos valid for the prefix that replaces the '('.
                        result = result.Remove(closePos, 1);
                        result = _g825._g827(result, openPos, 1, "new " + _typeName + _typeArguments + _g3115.Copyright_LorriVik_g3186(depth, "[]") + " ");
                    }
                }

                // Any rewritten group ends the call with true. A value with no "({" falls through
                // to the empty-brace check.
                if (changed)
                {
                    value = result;
                    return true;
                }
            }

            // An empty initializer becomes an explicit zero-length array; for example, name int
            // with suffix [] gives new int[0]. A higher _arrayRank appends the text built from
            // _arrayRank - 1 and "[]" after [0]. A suffix other than [] with an _arrayRank of 1
            // leaves {} unchanged.
            if (value == "{}")
            {
                if (_arraySuffix == "[]" || _arrayRank > 1)
                {
                    if (_arrayRank > 1)
                        value = "new " + _typeName + _typeArguments + "[0]" + _g3115.Copyright_LorriVik_g3186(_arrayRank - 1, "[]");
                    else
                        value = "new " + _typeName + _typeArguments + "[0]";
                    return true;
                }
            }

            if (_isCharArray && _g2770._g2815(value))
            {
                if (_g3115._g3148(value) && value.Length == 3)
                    value = "'" + value[1] + "'";
                else if (OperandScanner.Copyright_LorriVik_g2561(value))
                    value = "(" + value + ").ToCharArray()";
                else
                    value = value + ".ToCharArray()";
                return true;
            }

            // An array value that no rule above matched is left unchanged.
            return false;
        }

        // Scalar targets dispatch on the constructor's flag. Each branch hands off to one
        // converter and returns true only if that converter changed the text; otherwise the call
        // ends with false.
        if (_isDouble)
        {
            if (ConvertToDouble(ref value, IsNullable))
                return true;
        }
        else if (_isFloat)
        {
            if (ConvertToFloat(ref value, IsNullable))
                return true;
        }
        else if (_isString)
        {
            if (ConvertToString(ref value, false))
                return true;
        }
        else if (_isChar)
        {
            // VB compares a Char with a String as Strings: the String is not cut to its first Char ("s(0) = w" -> "s[0].ToString() == w")
            if ((!_g825._g830(value, "\"[") || !_g825._g833(value, "]\"")) && !(isComparison && _g2770._g2815(value) && (!_g3115._g3148(value) || IsLongerString(value))) && ConvertToChar(ref value, IsNullable))
                return true;
        }
        else if (_isIntegral)
        {
            // The target's own name and kind are passed, so casts name the declared type.
            // skipIntegralConversion is false, so the integral-to-integral rules apply.
            if (ConvertToInteger(ref value, _typeName, IntrinsicType, isComparison, false, IsNullable, typeOfValue))
                return true;
        }
        else if (_isEnum)
        {
            // Casts built by ConvertToEnum use _typeName, so they name the declared enum.
            if (ConvertToEnum(ref value, _typeName, isComparison, IsNullable))
                return true;
        }
        else if (_isDate)
        {
            if (ConvertToDate(ref value, IsNullable))
                return true;
        }
        else if (_isDecimal)
        {
            if (ConvertToDecimal(ref value, IsNullable))
                return true;
        }
        else if (_isIntPtr)
        {
            if (ConvertToIntPtr(ref value, IsNullable))
                return true;
        }
        else if (_isUIntPtr)
        {
            if (ConvertToUIntPtr(ref value, IsNullable))
                return true;
        }
        else if (_isBoolean)
        {
            if (ConvertToBoolean(ref value))
                return true;
            // When ConvertToBoolean makes no change, a non-nullable Boolean target can still get
            // an explicit == true or == false on a nullable Boolean value. This happens in
            // comparisons, or in any use when Option Strict is off.
            if (!IsNullable && (isComparison || !VbOptionSettings.OptionStrict))
            {
                if (CompareNullableBoolean(ref value))
                    return true;
            }
        }
        else
        {
            // Other targets (object, non-intrinsic, or an unlisted kind) can only get a cast, and
            // SuppressCasting turns that off.
            if (Options.ConversionOptions.SuppressCasting)
                return false;

            // The cast is tried only for assignments to targets that are neither object nor var,
            // and only when _g2770._g143 types the value as a plain, non-array object.
            // CTypeClass.addAnOperatorIfNeeded then gets the full target text and IntrinsicType.
            if (!_isObject && !_isObjectArray && !isComparison &&
                _typeName != "var" && _g2770._g143(value, out string valueType, out string valueTypeArguments, out string valueArraySuffix, false, false) &&
                _g2770._g2833(valueType) == _g352.Object && valueArraySuffix.Length == 0)
            {
                bool converted;
                string conversion = CTypeClass.addAnOperatorIfNeeded(value, _typeName + _typeArguments + _arraySuffix, IntrinsicType, out converted);
                if (converted)
                {
                    value = conversion;
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Turns a lambda into an explicit delegate cast: System.Func when the method that
    /// _g4564._g3835._g2485 finds for the body has _g372 set, and System.Action otherwise. The
    /// whole lambda is then wrapped in parentheses after the cast. value changes only at the final
    /// insertion, so every earlier failure returns false with the text untouched.
    /// </summary>
    public static bool WrapLambdaInDelegate(ref string value)
    {
        if (!_g3115._g3143(value, 0, '(', true))
            return false;

        int openPos = value.IndexOf('(');
        int closePos = BracketMatching._g323(value, openPos);
        // A lambda needs a closing bracket from BracketMatching._g323 followed by => as checked by
        // _g3115._g3143. The body is the operand that OperandScanner._g2550 reads after the arrow.
        if (closePos > -1 && closePos + 1 < value.Length && _g3115._g3143(value, closePos + 1, "=>", true, true))
        {
            int arrowPos = _g825._g835(value, "=>", closePos + 1);
            string body = OperandScanner._g2550(value, arrowPos + 1, _g2488.None).Trim();
            if (body.Length > 0)
            {
                // The body is looked up as a method. Without a match no cast type can be named.
                _g4240 method = _g4564._g3835._g2485(body);
                if (method != null)
                {
                    string delegateCast = "(" + (method.Signature._g372 ? "System.Func" : "System.Action");
                    string parameters = BracketMatching.Copyright_LorriVik_g321(value, openPos, closePos);
                    bool untypedParameters = false;

                    // The parameters count as untyped when any one of them, trimmed, has no space.
                    // This is checked only when the comma split of the body's last bracket group
                    // has _g377 parts, or when that group is empty and _g377 is 0. Untyped
                    // parameters leave parameter types out of the cast.
                    if (parameters.Length > 0)
                    {
                        int bodyClosePos = body.Length - 1;
                        int bodyOpenPos = BracketMatching._g328(body, body.Length - 1);
                        string arguments = BracketMatching.Copyright_LorriVik_g321(body, bodyOpenPos, bodyClosePos);
                        if (arguments.Length == 0 && method.Signature._g377 == 0 || _g3115.Copyright_LorriVik_g3161(arguments, ',', false).Length == method.Signature._g377)
                        {
                            foreach (string parameter in _g3115.Copyright_LorriVik_g3161(parameters, ',', false))
                            {
                                if (parameter.Trim().IndexOf(' ') == -1)
                                {
                                    untypedParameters = true;
                                    break;
                                }
                            }
                        }
                    }

                    // An Action with no parameter types needs no type-argument list and gives
                    // (System.Action). Otherwise the list holds, for each typed parameter, the
                    // text OperandScanner._g2550 reads from its start, and for a Func the return
                    // type comes last.
                    if (!method.Signature._g372 && (parameters.Length == 0 || untypedParameters))
                        delegateCast += ")";
                    else
                    {
                        delegateCast += "<";
                        if (parameters.Length > 0 && !untypedParameters)
                        {
                            string[] parameterList = _g3115.Copyright_LorriVik_g3161(parameters, ',', false);
                            for (int index = 0; index < parameterList.Length; index++)
                            {
                                if (index > 0)
                                    delegateCast += ", ";
                                delegateCast += OperandScanner._g2550(parameterList[index].Trim(), -1, _g2488.None);
                            }
                        }

                        if (method.Signature._g372)
                        {
                            // The comma between the parameter types and the return type is written
                            // only when parameter types were written.
                            if (parameters.Length > 0 && !untypedParameters)
                                delegateCast += ", ";
                            // The return type text joins the method's DataType members _g385,
                            // _g3060 and _g387 in that order.
                            delegateCast = delegateCast + method.DataType._g385 + method.DataType._g3060 + method.DataType._g387;
                        }
                        delegateCast += ">)";
                    }

                    // The insertion order keeps positions valid. The closing ')' goes after the
                    // body first, then '(' is inserted at openPos, and the cast is inserted last,
                    // also at openPos, so it lands before that '('. For a value with no leading
                    // spaces, the result is cast + "(" + lambda + ")".
                    int bodyEnd = _g825._g835(value, body, arrowPos + 1) + body.Length;
                    value = value.Insert(bodyEnd, ")");
                    value = value.Insert(openPos, "(");
                    value = value.Insert(openPos, delegateCast);
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Converts a value for a Decimal target. Trimmed text that _g2253 accepts gets an M suffix;
    /// for instance, accepted text 2 becomes 2M. With Option Strict on or casting suppressed,
    /// nothing else changes. Otherwise string, object, Double and Float values go through
    /// System.Convert.ToDecimal, except string forms that only render a Decimal, which are
    /// unwrapped.
    /// </summary>
    private static bool ConvertToDecimal(ref string value, bool isNullable)
    {
        // On a non-nullable target, a null value becomes the Decimal default text from
        // _g1012._g1017. The other ConvertTo* helpers start with the same check for their own
        // kind.
        if (!isNullable && value.Trim() == _g2099.Copyright_LorriVik_g2141)
        {
            value = _g1012._g1017(_g352.Decimal);
            return true;
        }

        if (Copyright_LorriVik_g2251._g2253(value.Trim()))
        {
            value = value.Trim() + "M";
            return true;
        }

        if (VbOptionSettings.OptionStrict)
            return false;
        if (Options.ConversionOptions.SuppressCasting)
            return false;

        _g352 valueType = _g2770.Copyright_LorriVik_g2841(value);
        // For a string value, a quoted literal whose inner text _g2254 accepts loses its quotes;
        // for example, "12" becomes 12 when _g2254 accepts 12. Any other quoted literal returns
        // false unchanged.
        if (valueType == _g352.String)
        {
            if (_g3115._g3148(value))
            {
                // The length test keeps the empty literal out of this unquoting.
                if (value.Length > 2 && Copyright_LorriVik_g2251._g2254(value.Substring(1, value.Length - 2)))
                {
                    value = value.Substring(1, value.Length - 2);
                    return true;
                }
                return false;
            }

            // A string that merely renders a Decimal is unwrapped to that Decimal. This covers a
            // trailing .ToString() or the string-conversion call from
            // CTypeClass.methodToConvertToType.
            if (_g825._g833(value, ".ToString()"))
            {
                string inner = value.Substring(0, value.Length - ".ToString()".Length);
                if (_g2770.Copyright_LorriVik_g2841(inner) == _g352.Decimal)
                {
                    value = inner;
                    return true;
                }
            }
            else if (_g825._g830(value, CTypeClass.methodToConvertToType(_g352.String) + "("))
            {
                int openPos = value.IndexOf('(');
                int closePos = BracketMatching._g323(value, openPos);
                // The unwrap applies only when the bracket opened by the first '(' closes at the
                // last character, so a value with text after that call is not taken apart.
                if (closePos == value.Length - 1)
                {
                    string inner = BracketMatching.Copyright_LorriVik_g321(value, openPos, closePos);
                    if (_g2770.Copyright_LorriVik_g2841(inner) == _g352.Decimal)
                    {
                        value = inner;
                        return true;
                    }
                }
            }

            // Any other string value is converted with System.Convert.ToDecimal on the trimmed
            // text.
            value = "System.Convert.ToDecimal(" + value.Trim() + ")";
            return true;
        }

        if (valueType == _g352.Object || valueType == _g352.Double || valueType == _g352.Float)
        {
            // This applies when value starts with '-' per _g825._g829 and the operand
            // OperandScanner._g2550 reads from position 0 is the rest of the text. The minus then
            // stays outside the call, so -x becomes -System.Convert.ToDecimal(x). A longer
            // expression starting with '-' is wrapped whole.
            if (_g825._g829(value, '-') && OperandScanner._g2550(value, 0, _g2488.None) == value.Substring(1))
                value = "-System.Convert.ToDecimal(" + value.TrimStart('-') + ")";
            else
                value = "System.Convert.ToDecimal(" + value + ")";
            return true;
        }
        return false;
    }

    /// <summary>
    /// Adjusts a value for an integral target named typeName of kind targetType. The steps run in
    /// this order: null to default, enum casts, narrowing casts on arithmetic, then, only with
    /// Option Strict off, Boolean, object, string, floating-point and pointer sources. It ends with
    /// integral-to-integral casts.
    /// </summary>
    public static bool ConvertToInteger(ref string value, string typeName, _g352 targetType, bool isComparison, bool skipIntegralConversion, bool isNullable, bool typeOfValue = false)
    {
        // The null default is the one for Int, whatever the integral target is.
        if (!isNullable && value.Trim() == _g2099.Copyright_LorriVik_g2141)
        {
            value = _g1012._g1017(_g352.Int);
            return true;
        }

        // SuppressCasting stops every rule below, including the enum and narrowing casts.
        if (Options.ConversionOptions.SuppressCasting)
            return false;

        _g352 valueType = _g2770.Copyright_LorriVik_g2841(value);
        // A value with no intrinsic type that _g3569._g127 accepts as a whole is cast to the
        // target. For instance, with name int, x becomes (int)x, or (int)(...) when the
        // OperandScanner test asks for parentheses.
        if (valueType == _g352.None && _g3569._g127(value))
        {
            if (OperandScanner.Copyright_LorriVik_g2561(value))
                value = "(" + typeName + ")(" + value + ")";
            else
                value = "(" + typeName + ")" + value;
            return true;
        }

        // an enum value as the first operand: VB computes in its underlying type, so it is cast alone ("(int)lv + 1")
        if (valueType == _g352.None && _g3569._g127(OperandScanner._g2550(value, -1, _g2488.UnaryOps)))
        {
            value = "(" + typeName + ")" + value;
            return true;
        }

        // C#'s operators give at least an int where VB's keep a Byte or Short (Option Strict On too): "(short)(sx + sy)"
        if (!isComparison && !skipIntegralConversion && _g2770._g2824(valueType) && targetType != _g352.Int && _g2770._g2864(targetType, _g352.Int) && OperandScanner.Copyright_LorriVik_g2561(value))
        {
            value = "(" + typeName + ")(" + value + ")";
            return true;
        }

        // Every rule below is an implicit VB conversion, and all of them are skipped with Option
        // Strict on.
        if (VbOptionSettings.OptionStrict)
            return false;

        // Boolean sources take VB's numeric values: true becomes -1 and false becomes 0. Another
        // Boolean expression becomes a conditional, so flag gives flag ? -1 : 0, and for a short
        // target (short)(flag ? -1 : 0). An int or long target only gets outer parentheses, and
        // only in a comparison.
        if (valueType == _g352.Boolean)
        {
            if (value == "true")
                value = "-1";
            else if (value == "false")
                value = "0";
            else
            {
                if (OperandScanner.Copyright_LorriVik_g2561(value))
                    value = "(" + value + ") ? -1 : 0";
                else
                    value = value + " ? -1 : 0";

                if (targetType != _g352.Int && targetType != _g352.Long)
                    value = "(" + typeName + ")(" + value + ")";
                else if (isComparison)
                    value = "(" + value + ")";
            }
            return true;
        }

        // Object sources go through the method that CTypeClass.methodToConvertToType gives for the
        // target kind, with the same leading-minus handling as ConvertToDecimal. When that method
        // name is empty, the text is kept.
        if (valueType == _g352.Object)
        {
            string conversionMethod = CTypeClass.methodToConvertToType(targetType);
            if (conversionMethod.Length > 0)
            {
                if (_g825._g829(value, '-') && OperandScanner._g2550(value, 0, _g2488.None) == value.Substring(1))
                    value = "-" + conversionMethod + "(" + value.TrimStart('-') + ")";
                else
                    value = conversionMethod + "(" + value + ")";
            }
            return true;
        }

        // String sources follow ConvertToDecimal's pattern: an accepted literal is unquoted, a
        // rendering of a value that _g2770._g2818 accepts is unwrapped, and anything else goes
        // through the target's conversion method.
        if (valueType == _g352.String)
        {
            if (_g3115._g3148(value))
            {
                if (value.Length > 2 && Copyright_LorriVik_g2251._g2254(value.Substring(1, value.Length - 2)))
                {
                    value = value.Substring(1, value.Length - 2);
                    return true;
                }
                return false;
            }

            if (_g825._g833(value, ".ToString()"))
            {
                string inner = value.Substring(0, value.Length - ".ToString()".Length);
                if (_g2770._g2818(inner))
                {
                    value = inner;
                    return true;
                }
            }
            else if (_g825._g830(value, CTypeClass.methodToConvertToType(_g352.String) + "("))
            {
                int openPos = value.IndexOf('(');
                int closePos = BracketMatching._g323(value, openPos);
                if (closePos == value.Length - 1)
                {
                    string inner = BracketMatching.Copyright_LorriVik_g321(value, openPos, closePos);
                    if (_g2770._g2818(inner))
                    {
                        value = inner;
                        return true;
                    }
                }
            }

            string stringConversion = CTypeClass.methodToConvertToType(targetType);
            if (stringConversion.Length > 0)
                value = stringConversion + "(" + value.Trim() + ")";
            return true;
        }

        // Floating-point and Decimal sources use the target's conversion method only in
        // assignments. A comparison returns false and keeps the text.
        if (valueType == _g352.Double || valueType == _g352.Float || valueType == _g352.Decimal)
        {
            if (!isComparison)
            {
                string conversionMethod = CTypeClass.methodToConvertToType(targetType);
                if (conversionMethod.Length > 0)
                {
                    value = conversionMethod + "(" + value + ")";
                    return true;
                }
            }
            return false;
        }

        // IntPtr and UIntPtr sources always get an explicit cast to typeName.
        if (valueType == _g352.IntPtr || valueType == _g352.UIntPtr)
        {
            if (OperandScanner.Copyright_LorriVik_g2561(value))
                value = "(" + typeName + ")(" + value + ")";
            else
                value = "(" + typeName + ")" + value;
            return true;
        }

        // For integral-to-integral values, nothing is done when the target kind is None. When
        // neither side is Short, Byte or SByte, a wrapping Asc, AscW or one of the listed Convert
        // calls is dropped if its bracket closes at the end and _g2770._g2810 accepts the inner
        // text. For example, System.Convert.ToInt32(c) becomes c.
        if (!skipIntegralConversion && _g2770._g2824(valueType))
        {
            if (targetType == _g352.None)
                return false;

            if (valueType != _g352.Short && valueType != _g352.Byte && valueType != _g352.SByte &&
                targetType != _g352.Short && targetType != _g352.Byte && targetType != _g352.SByte)
            {
                string unwrapped = "";
                // The IndexOf tests act as quick filters. The Asc forms are tried only when a '('
                // is present, and the Convert forms only when a '.' is present.
                if (value.IndexOf('(') > -1 && (_g825._g830(value, "Asc(") || _g825._g830(value, "AscW(")) ||
                    value.IndexOf('.') > -1 && (_g825._g830(value, "System.Convert.ToUInt16(") || _g825._g830(value, "System.Convert.ToInt32(") ||
                    _g825._g830(value, "System.Convert.ToUInt32(") || _g825._g830(value, "System.Convert.ToInt64(") ||
                    _g825._g830(value, "System.Convert.ToUInt64(") || _g825._g830(value, "Convert.ToUInt16(") ||
                    _g825._g830(value, "Convert.ToInt32(") || _g825._g830(value, "Convert.ToUInt32(") ||
                    _g825._g830(value, "Convert.ToInt64(") || _g825._g830(value, "Convert.ToUInt64(")))
                {
                    int openPos = value.IndexOf('(');
                    int closePos = BracketMatching._g323(value, openPos);
                    if (closePos > -1 && closePos == value.Length - 1)
                    {
                        string inner = BracketMatching.Copyright_LorriVik_g321(value, openPos, closePos);
                        if (_g2770._g2810(inner))
                            unwrapped = inner;
                    }
                }

                if (unwrapped.Length > 0 && !typeOfValue) // a Char converts to a declared integer by itself, not to a 'var' or an overload's choice
                {
                    value = unwrapped;
                    return true;
                }
            }

            // When the literal check on value succeeds, a comparison keeps the literal as it is,
            // and so does an assignment whose literal is in range. Only an out-of-range literal
            // reaches the cast below.
            _g352 literalType;
            bool outOfRange;
            if (Copyright_LorriVik_g2251.Copyright_LorriVik_g2256(value, out literalType, out outOfRange))
            {
                if (isComparison)
                    return false;
                if (!outOfRange)
                    return false;
            }

            // In a comparison, only a Short, Int or Long meeting an unsigned long, in either
            // order, needs a cast, because C# has no common type for those pairs. An assignment
            // casts whenever _g2770._g2864 does not hold for the source and target kinds.
            bool needsCast = false;
            if (isComparison)
            {
                if (targetType == _g352.UnsignedLong)
                {
                    if (valueType == _g352.Short || valueType == _g352.Int || valueType == _g352.Long)
                        needsCast = true;
                }
                else if (valueType == _g352.UnsignedLong && (targetType == _g352.Short || targetType == _g352.Int || targetType == _g352.Long))
                    needsCast = true;
            }
            else
                needsCast = !_g2770._g2864(valueType, targetType);

            if (needsCast)
            {
                // The cast names typeName, for example (uint)x, with the value in parentheses when
                // the OperandScanner test asks.
                if (OperandScanner.Copyright_LorriVik_g2561(value))
                    value = "(" + typeName + ")(" + value + ")";
                else
                    value = "(" + typeName + ")" + value;
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// With Option Strict off, turns a value into a Boolean expression. "0" becomes false, a
    /// literal accepted by the literal check becomes true, numbers and enums compare with != 0, and
    /// object or string values go through System.Convert.ToBoolean. A Boolean expression is
    /// searched for operands to convert on either side of &amp;&amp; or ||, or after a leading !.
    /// Every path that fails restores the original text.
    /// </summary>
    public static bool ConvertToBoolean(ref string value)
    {
        if (VbOptionSettings.OptionStrict)
            return false;

        if (value.Trim() == "0")
        {
            value = "false";
            return true;
        }

        // Because this check comes after the "0" test, every other literal it accepts becomes
        // true.
        if (Copyright_LorriVik_g2251.Copyright_LorriVik_g2256(value))
        {
            value = "true";
            return true;
        }

        string original = value;
        string typeName, typeArguments, arraySuffix;
        if (_g2770._g143(value, out typeName, out typeArguments, out arraySuffix, false, false) && arraySuffix.Length == 0)
        {
            _g352 valueType = _g2770._g2833(typeName);
            if (valueType == _g352.Boolean)
            {
                // When OperandScanner._g2559 holds, the first and last characters are dropped for
                // the search. Parentheses are put back only when something changed.
                bool parenthesized = OperandScanner._g2559(value);
                if (parenthesized)
                    value = value.Substring(1, value.Length - 2);

                bool changed = false;
                int operatorPos = -1;
                string logicalOperator;
                // Only the first operator found past position 0 for which BracketMatching._g338
                // gives 0 is used. Both sides are converted recursively, and the recursion on the
                // right side handles any later operator. The parts are rejoined with single spaces
                // around the operator.
                while ((operatorPos = _g825._g837(value, operatorPos + 1, LogicalOperators, out logicalOperator)) > 0)
                {
                    if (BracketMatching._g338(value, operatorPos) != 0)
                        continue;

                    string left = value.Substring(0, operatorPos).TrimEnd();
                    if (ConvertToBoolean(ref left))
                        changed = true;

                    string right = value.Substring(operatorPos + 2).TrimStart();
                    if (ConvertToBoolean(ref right))
                        changed = true;

                    if (changed)
                        value = left + " " + logicalOperator + " " + right;
                    break;
                }

                if (changed)
                {
                    if (parenthesized)
                        value = "(" + value + ")";
                    return true;
                }

                // A leading ! stays outside the converted operand. The exception is an operand
                // that now ends in != 0, which is flipped instead: for an integral n, !n gives the
                // operand n != 0, which becomes n == 0.
                if (_g3115._g3143(value, 0, '!', true))
                {
                    int notPos = value.IndexOf('!');
                    string operand = value.Substring(notPos + 1).TrimStart();
                    if (ConvertToBoolean(ref operand))
                    {
                        if (_g825._g833(operand, "!= 0"))
                        {
                            int lastNotPos = operand.LastIndexOf('!');
                            value = operand.Substring(0, lastNotPos) + "== 0";
                        }
                        else
                            value = "!" + operand;

                        if (parenthesized)
                            value = "(" + value + ")";
                        return true;
                    }
                }
            }
            else if (valueType == _g352.Object || valueType == _g352.String)
            {
                // Object and string values are converted at run time by System.Convert.ToBoolean.
                value = "System.Convert.ToBoolean(" + value + ")";
                return true;
            }
            else if (_g2770._g2828(valueType))
            {
                if (OperandScanner.Copyright_LorriVik_g2561(value))
                    value = "(" + value + ") != 0";
                else
                    value = value + " != 0";
                return true;
            }
            else if (valueType == _g352.None)
            {
                // A generic value counts only when IsNullableDataType accepts it, and is then
                // compared with != 0. Other generic values restore the text and fail.
                if (typeArguments.Length > 0)
                {
                    if (_g2770.IsNullableDataType(typeName, typeArguments))
                    {
                        if (OperandScanner.Copyright_LorriVik_g2561(value))
                            value = "(" + value + ") != 0";
                        else
                            value = value + " != 0";
                        return true;
                    }
                    value = original;
                    return false;
                }

                // Enums, as checked by the same _g1085._g128 test the constructor uses, are cast
                // to int before the zero test; for example, mode becomes (int)mode != 0.
                if (_g1085._g128(typeName))
                {
                    if (OperandScanner.Copyright_LorriVik_g2561(value))
                        value = "(int)(" + value + ") != 0";
                    else
                        value = "(int)" + value + " != 0";
                    return true;
                }
            }
        }

        value = original;
        return false;
    }

    /// <summary>
    /// Produces an enum-typed value. With Option Strict off and casting on, values that
    /// IsKnownTargetType accepts, other than 0, are cast to enumTypeName; in a comparison this
    /// applies only to literals that _g2254 accepts. Unless the text already contains the _g2083
    /// form of the enum name followed by '.', string values are cast after System.Convert.ToInt32
    /// and object values are cast directly.
    /// </summary>
    public static bool ConvertToEnum(ref string value, string enumTypeName, bool isComparison, bool isNullable)
    {
        if (!isNullable && value.Trim() == _g2099.Copyright_LorriVik_g2141)
        {
            // A literal 0 converts to every C# enum without a cast, so null becomes 0 and a plain
            // 0 is left as it is.
            value = "0";
            return true;
        }

        if (VbOptionSettings.OptionStrict)
            return false;
        if (Options.ConversionOptions.SuppressCasting)
            return false;

        if (_g2770.IsKnownTargetType(value))
        {
            if (value.Trim() == "0")
                return false;

            if (!isComparison || Copyright_LorriVik_g2251._g2254(value))
            {
                // A leading minus also needs parentheses, because C# reads (E)-1 with an
                // identifier type E as a subtraction rather than a cast.
                if (OperandScanner.Copyright_LorriVik_g2561(value))
                    value = "(" + enumTypeName + ")(" + value + ")";
                else if (_g825._g829(value, '-'))
                    value = "(" + enumTypeName + ")(" + value + ")";
                else
                    value = "(" + enumTypeName + ")" + value;
                return true;
            }
        }

        if (!value.Contains(CodeWords._g2083(enumTypeName, -1) + "."))
        {
            _g352 valueType = _g2770.Copyright_LorriVik_g2841(value);
            if (valueType == _g352.String)
            {
                value = "(" + enumTypeName + ")System.Convert.ToInt32(" + value + ")";
                return true;
            }

            if (valueType == _g352.Object)
            {
                if (OperandScanner.Copyright_LorriVik_g2561(value))
                    value = "(" + enumTypeName + ")(" + value + ")";
                else
                    value = "(" + enumTypeName + ")" + value;
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Makes a value usable as a string. A char array becomes new string(...), even with Option
    /// Strict on or casting suppressed. Otherwise, with Option Strict off: objects use
    /// System.Convert.ToString; numbers and dates get ToString(); enums get the ToString() of their
    /// int value; and Booleans get ToString() only when convertBooleans is set. A null value
    /// returns false unchanged.
    /// </summary>
    public static bool ConvertToString(ref string value, bool convertBooleans)
    {
        if (value.Trim() == _g2099.Copyright_LorriVik_g2141)
            return false;

        string typeName, typeArguments, arraySuffix;
        _g352 valueType;
        if (_g2770._g143(value, out typeName, out typeArguments, out arraySuffix, false, false))
            valueType = _g2770._g2833(typeName);
        else
            valueType = _g352.None;

        if (valueType == _g352.Char && arraySuffix.Length > 0)
        {
            value = "new string(" + value + ")";
            return true;
        }

        if (Options.ConversionOptions.SuppressCasting)
            return false;

        if (valueType == _g352.Object)
        {
            if (VbOptionSettings.OptionStrict)
                return false;
            value = "System.Convert.ToString(" + value + ")";
            return true;
        }

        if (valueType == _g352.Boolean)
        {
            if (VbOptionSettings.OptionStrict)
                return false;
            if (convertBooleans)
            {
                if (OperandScanner.Copyright_LorriVik_g2561(value))
                    value = "(" + value + ").ToString()";
                else
                    value = value + ".ToString()";
                return true;
            }
            return false;
        }

        if (_g2770._g2828(valueType))
        {
            if (VbOptionSettings.OptionStrict)
                return false;
            // A literal that _g2254 accepts is quoted instead; for example, 5 becomes "5".
            if (Copyright_LorriVik_g2251._g2254(value))
                value = "\"" + value + "\"";
            else if (OperandScanner.Copyright_LorriVik_g2561(value))
                value = "(" + value + ").ToString()";
            else
                value = value + ".ToString()";
            return true;
        }

        if (valueType == _g352.Date)
        {
            if (VbOptionSettings.OptionStrict)
                return false;
            if (OperandScanner.Copyright_LorriVik_g2561(value))
                value = "(" + value + ").ToString()";
            else
                value = value + ".ToString()";
            return true;
        }

        // An enum becomes the text of its underlying number; for example, mode becomes
        // ((int)mode).ToString().
        if (valueType == _g352.None && typeName.Length > 0 && _g1085._g128(typeName))
        {
            if (VbOptionSettings.OptionStrict)
                return false;
            if (OperandScanner.Copyright_LorriVik_g2561(value))
                value = "((int)(" + value + ")).ToString()";
            else
                value = "((int)" + value + ").ToString()";
            return true;
        }

        // Any value not handled above is split at '+', and each term is checked. Object terms are
        // converted on their own, conditional branches first. Char terms drop the trailing c or C
        // of a literal or get ToString(). String and numeric terms pass through. Mixing Char with
        // String, or a numeric sum together with a string, returns false with the text unchanged.
        bool allNumeric = true;
        bool lastWasNumeric = false;
        bool hasNumericAddition = false;
        bool hasString = false;
        bool hasChar = false;
        string result = "";
        string[] terms = _g3115.Copyright_LorriVik_g3161(value, '+', false);
        for (int index = 0; index < terms.Length; index++)
        {
            if (index > 0)
                result += " + ";

            string term = terms[index].Trim();
            _g352 termType = _g2770.Copyright_LorriVik_g2841(term);
            if (termType == _g352.Object)
            {
                allNumeric = false;
                TypeConversionAdjuster stringAdjuster = new TypeConversionAdjuster("string", "", "");
                if (!stringAdjuster.AdjustConditionalBranches(ref term))
                    ConvertToString(ref term, false);
                result += term;
            }
            else if (termType == _g352.Char)
            {
                hasChar = true;
                allNumeric = false;
                if (hasString)
                    return false;

                // A VB char literal becomes a C# string literal by dropping its c; for example,
                // "a"c becomes "a".
                if (_g3115.Copyright_LorriVik_g3146(term))
                    result += term.TrimEnd('c', 'C');
                else if (OperandScanner.Copyright_LorriVik_g2561(term))
                    result = result + "(" + term + ").ToString()";
                else
                    result = result + term + ".ToString()";
            }
            else if (termType == _g352.String)
            {
                if (hasChar)
                    return false;
                if (hasNumericAddition)
                    return false;
                hasString = true;
                lastWasNumeric = false;
                allNumeric = false;
                result += term;
            }
            else if (_g2770._g2828(termType))
            {
                // A numeric term that directly follows another numeric term marks a numeric
                // addition. That is refused when a string term came earlier, and the string branch
                // refuses strings that come after it.
                if (lastWasNumeric)
                {
                    if (hasString)
                        return false;
                    hasNumericAddition = true;
                }
                else
                    lastWasNumeric = true;
                result += term;
            }
            else
                return false;
        }

        // A sum made only of numeric terms needs Option Strict off. A single term gets ToString();
        // several terms are wrapped whole, so a + b becomes System.Convert.ToString(a + b).
        if (allNumeric)
        {
            if (VbOptionSettings.OptionStrict)
                return false;

            if (terms.Length == 1)
            {
                if (OperandScanner.Copyright_LorriVik_g2561(value))
                    value = "(" + value + ").ToString()";
                else
                    value = value + ".ToString()";
            }
            else
                value = "System.Convert.ToString(" + value + ")";
            return true;
        }

        // Mixed terms return true only when the rebuilt text differs from value.
        if (value != result)
        {
            value = result;
            return true;
        }
        return false;
    }

    /// <summary>
    /// Converts for a float target. Text that the literal check accepts is left unchanged. Other
    /// text that _g2253 accepts gets an F suffix, so accepted 2 becomes 2F. Double and Decimal
    /// values are cast even with Option Strict on. With Option Strict off, object and string values
    /// follow ConvertToDecimal's pattern with System.Convert.ToSingle.
    /// </summary>
    private static bool ConvertToFloat(ref string value, bool isNullable)
    {
        string trimmed = value.Trim();
        if (!isNullable && trimmed == _g2099.Copyright_LorriVik_g2141)
        {
            value = _g1012._g1017(_g352.Float);
            return true;
        }

        // This check runs before the F-suffix rule, so text it accepts is never suffixed.
        if (Copyright_LorriVik_g2251.Copyright_LorriVik_g2256(trimmed))
            return false;

        if (Copyright_LorriVik_g2251._g2253(trimmed))
        {
            value = trimmed + "F";
            return true;
        }

        if (Options.ConversionOptions.SuppressCasting)
            return false;

        _g352 valueType = _g2770.Copyright_LorriVik_g2841(trimmed);
        // C# has no implicit conversion from double or decimal to float, so this cast comes before
        // the Option Strict test.
        if (valueType == _g352.Double || valueType == _g352.Decimal)
        {
            if (OperandScanner.Copyright_LorriVik_g2561(value))
                value = "(float)(" + value + ")";
            else
                value = "(float)" + value;
            return true;
        }

        if (VbOptionSettings.OptionStrict)
            return false;

        if (valueType == _g352.Object)
        {
            // -x becomes -System.Convert.ToSingle(x); any other object value is wrapped after
            // trimming.
            if (_g825._g829(value, '-') && OperandScanner._g2550(value, 0, _g2488.None) == value.Substring(1))
                value = "-System.Convert.ToSingle(" + value.TrimStart('-') + ")";
            else
                value = "System.Convert.ToSingle(" + trimmed + ")";
            return true;
        }

        if (valueType == _g352.String)
        {
            if (_g3115._g3148(value))
            {
                if (value.Length > 2 && Copyright_LorriVik_g2251._g2254(value.Substring(1, value.Length - 2)))
                {
                    value = value.Substring(1, value.Length - 2);
                    return true;
                }
                return false;
            }

            if (_g825._g833(value, ".ToString()"))
            {
                string inner = value.Substring(0, value.Length - ".ToString()".Length);
                if (_g2770.Copyright_LorriVik_g2841(inner) == _g352.Float)
                {
                    value = inner;
                    return true;
                }
            }
            else if (_g825._g830(value, CTypeClass.methodToConvertToType(_g352.String) + "("))
            {
                int openPos = value.IndexOf('(');
                int closePos = BracketMatching._g323(value, openPos);
                if (closePos == value.Length - 1)
                {
                    string inner = BracketMatching.Copyright_LorriVik_g321(value, openPos, closePos);
                    if (_g2770.Copyright_LorriVik_g2841(inner) == _g352.Float)
                    {
                        value = inner;
                        return true;
                    }
                }
            }

            value = "System.Convert.ToSingle(" + trimmed + ")";
            return true;
        }
        return false;
    }

    private static bool ConvertToDouble(ref string value, bool isNullable)
    {
        string trimmed = value.Trim();
        if (!isNullable && trimmed == _g2099.Copyright_LorriVik_g2141)
        {
            value = _g1012._g1017(_g352.Double);
            return true;
        }

        if (Options.ConversionOptions.SuppressCasting)
            return false;

        _g352 valueType = _g2770.Copyright_LorriVik_g2841(trimmed);
        // C# has no implicit conversion from decimal to double, so this call is made before the
        // Option Strict test.
        if (valueType == _g352.Decimal)
        {
            value = "System.Convert.ToDouble(" + trimmed + ")";
            return true;
        }

        if (VbOptionSettings.OptionStrict)
            return false;

        if (valueType == _g352.Object)
        {
            if (_g825._g829(value, '-') && OperandScanner._g2550(value, 0, _g2488.None) == value.Substring(1))
                value = "-System.Convert.ToDouble(" + value.TrimStart('-') + ")";
            else
                value = "System.Convert.ToDouble(" + trimmed + ")";
            return true;
        }

        if (valueType == _g352.String)
        {
            if (_g3115._g3148(value))
            {
                if (value.Length > 2 && Copyright_LorriVik_g2251._g2254(value.Substring(1, value.Length - 2)))
                {
                    value = value.Substring(1, value.Length - 2);
                    return true;
                }
                return false;
            }

            if (_g825._g833(value, ".ToString()"))
            {
                string inner = value.Substring(0, value.Length - ".ToString()".Length);
                if (_g2770.Copyright_LorriVik_g2841(inner) == _g352.Double)
                {
                    value = inner;
                    return true;
                }
            }
            else if (_g825._g830(value, CTypeClass.methodToConvertToType(_g352.String) + "("))
            {
                int openPos = value.IndexOf('(');
                int closePos = BracketMatching._g323(value, openPos);
                if (closePos == value.Length - 1)
                {
                    string inner = BracketMatching.Copyright_LorriVik_g321(value, openPos, closePos);
                    if (_g2770.Copyright_LorriVik_g2841(inner) == _g352.Double)
                    {
                        value = inner;
                        return true;
                    }
                }
            }

            value = "System.Convert.ToDouble(" + trimmed + ")";
            return true;
        }
        return false;
    }

    /// <summary>
    /// Adjusts a value for a Char target. Unlike most helpers, it is not gated by Option Strict or
    /// SuppressCasting.
    /// </summary>
    public static bool ConvertToChar(ref string value, bool isNullable)
    {
        if (!isNullable && value.Trim() == _g2099.Copyright_LorriVik_g2141)
        {
            value = _g1012._g1017(_g352.Char);
            return true;
        }

        // When the char-literal check accepts value and _g3115._g3144 finds neither c nor C at its
        // last position, a c is appended; for example, "a" becomes "a"c if the check accepts it.
        if (_g3115.Copyright_LorriVik_g3146(value) && !_g3115._g3144(value, value.Length - 1, 'c', true) && !_g3115._g3144(value, value.Length - 1, 'C', true))
        {
            value = value + "c";
            return true;
        }

        // An empty string literal and both forms of vbNullChar become the fixed text "\0"c, an
        // escaped NUL in char-literal form.
        if (value == "\"\"" || value == "vbNullChar" || value == "Microsoft.VisualBasic.Constants.vbNullChar")
        {
            value = "\"\\0\"c";
            return true;
        }

        // Any other string value, except one the char-literal check accepts, takes its first
        // character; for example, name becomes name[0], or (...)[0] when the OperandScanner test
        // asks for parentheses.
        if (_g2770._g2815(value) && !_g3115.Copyright_LorriVik_g3146(value))
        {
            if (OperandScanner.Copyright_LorriVik_g2561(value))
                value = "(" + value + ")[0]";
            else
                value = value + "[0]";
            return true;
        }
        return false;
    }

    /// <summary>
    /// Converts for a Date target. With Option Strict off and casting on, string and object values
    /// go through System.Convert.ToDateTime; other kinds are left unchanged.
    /// </summary>
    private static bool ConvertToDate(ref string value, bool isNullable)
    {
        if (!isNullable && value.Trim() == _g2099.Copyright_LorriVik_g2141)
        {
            value = _g1012._g1017(_g352.Date);
            return true;
        }

        if (VbOptionSettings.OptionStrict)
            return false;
        if (Options.ConversionOptions.SuppressCasting)
            return false;

        _g352 valueType = _g2770.Copyright_LorriVik_g2841(value.Trim());
        if (valueType == _g352.String || valueType == _g352.Object)
        {
            value = "System.Convert.ToDateTime(" + value + ")";
            return true;
        }
        return false;
    }

    /// <summary>
    /// Converts for an IntPtr target. With Option Strict off and casting on, values that
    /// _g2770._g2818 accepts are cast; for example, n becomes (System.IntPtr)n.
    /// </summary>
    public static bool ConvertToIntPtr(ref string value, bool isNullable)
    {
        if (!isNullable && value.Trim() == _g2099.Copyright_LorriVik_g2141)
        {
            value = _g1012._g1017(_g352.IntPtr);
            return true;
        }

        if (VbOptionSettings.OptionStrict)
            return false;
        if (Options.ConversionOptions.SuppressCasting)
            return false;

        if (_g2770._g2818(value))
        {
            if (OperandScanner.Copyright_LorriVik_g2561(value))
                value = "(System.IntPtr)(" + value + ")";
            else
                value = "(System.IntPtr)" + value;
            return true;
        }
        return false;
    }

    /// <summary>
    /// Converts for a UIntPtr target by the same rules as ConvertToIntPtr, casting to
    /// System.UIntPtr.
    /// </summary>
    public static bool ConvertToUIntPtr(ref string value, bool isNullable)
    {
        if (!isNullable && value.Trim() == _g2099.Copyright_LorriVik_g2141)
        {
            value = _g1012._g1017(_g352.UIntPtr);
            return true;
        }

        if (VbOptionSettings.OptionStrict)
            return false;
        if (Options.ConversionOptions.SuppressCasting)
            return false;

        if (_g2770._g2818(value))
        {
            if (OperandScanner.Copyright_LorriVik_g2561(value))
                value = "(System.UIntPtr)(" + value + ")";
            else
                value = "(System.UIntPtr)" + value;
            return true;
        }
        return false;
    }

    /// <summary>
    /// Adds an explicit comparison to a nullable Boolean, since C# needs a plain bool where VB
    /// accepts one. A call that starts with the checked prefix, possibly after ! and spaces, gets
    /// == true after its closing bracket. A value typed as a nullable of Boolean gets == true, or
    /// == false in place of a leading !.
    /// </summary>
    private static bool CompareNullableBoolean(ref string value)
    {
        if (_g825._g830(value.TrimStart('!', ' '), "PrineFenNullPropagationOperator("))
        {
            int openPos = value.IndexOf('(');
            int closePos = BracketMatching._g323(value, openPos);
            if (closePos > -1)
            {
                // When the call ends the value, == true is simply appended.
                if (closePos + 1 == value.Length)
                {
                    value = value + " == true";
                    return true;
                }

                string rest = value.Substring(closePos + 1).TrimStart();
                // When _g825._g829 matches the text after the call with =, !, < or >, a comparison
                // is already written there, so nothing is added.
                if (!_g825._g829(rest, '=') && !_g825._g829(rest, '!') && !_g825._g829(rest, '<') && !_g825._g829(rest, '>'))
                {
                    value = value.Insert(closePos + 1, " == true");
                    return true;
                }
            }
        }
        else
        {
            string typeName, typeArguments, arraySuffix;
            if (_g2770._g143(value.TrimStart('!', ' '), out typeName, out typeArguments, out arraySuffix, false, false) &&
                typeArguments.Length > 0 && arraySuffix.Length == 0 && _g2770.IsNullableQualifier(typeName) &&
                _g2770._g2833(_g2059._g2074(typeArguments)) == _g352.Boolean)
            {
                // A leading ! is dropped in favor of == false, so !flag becomes flag == false,
                // while flag becomes flag == true.
                if (_g825._g829(value.TrimStart(' '), '!'))
                    value = value.TrimStart('!', ' ') + " == false";
                else
                    value = value + " == true";
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Adjusts each branch of a conditional separately through AdjustValue and splices changed
    /// branches back. It handles the form OperandScanner._g2523 splits out, two-argument If calls,
    /// and three-argument If, IIf and Microsoft.VisualBasic.Interaction.IIf calls whose bracket
    /// closes at the end of the value.
    /// </summary>
    private bool AdjustConditionalBranches(ref string value)
    {
        int truePos;
        string trueValue;
        int falsePos;
        string falseValue;
        if (OperandScanner._g2523(value, out truePos, out trueValue, out falsePos, out falseValue))
        {
            // The false branch is replaced first, which keeps truePos valid as long as the true
            // branch lies before it.
            bool falseChanged = false;
            // A branch that the OperandScanner check on it accepts is left unadjusted.
            if (!OperandScanner.Copyright_LorriVik_g2536(falseValue))
            {
                int originalLength = falseValue.Length;
                // Branches are adjusted as assignments, with isComparison false, even when the
                // whole value sits in a comparison.
                if (AdjustValue(ref falseValue, false))
                {
                    falseChanged = true;
                    // _g825._g827 receives the branch position, the branch's original length and
                    // the new text.
                    value = _g825._g827(value, falsePos, originalLength, falseValue);
                }
            }

            bool trueChanged = false;
            if (!OperandScanner.Copyright_LorriVik_g2536(trueValue))
            {
                int originalLength = trueValue.Length;
                if (AdjustValue(ref trueValue, false))
                {
                    trueChanged = true;
                    value = _g825._g827(value, truePos, originalLength, trueValue);
                }
            }

            if (trueChanged || falseChanged)
                return true;
        }
        else if (value.IndexOf('(') > -1)
        {
            if (_g825._g830(value, "If(") || _g825._g830(value, "IIf(") ||
                value.Length > "Microsoft.VisualBasic.Interaction.IIf(".Length && _g825._g830(value, "Microsoft.VisualBasic.Interaction.IIf("))
            {
                int openPos = value.IndexOf('(');
                int closePos = BracketMatching._g323(value, openPos);
                if (closePos > -1 && closePos == value.Length - 1)
                {
                    string argumentText = BracketMatching.Copyright_LorriVik_g321(value, openPos, closePos);
                    if (argumentText.Length > 0)
                    {
                        string[] arguments = _g3115.Copyright_LorriVik_g3161(argumentText, ',', false);
                        // A two-argument If, but not IIf, has both arguments adjusted, and the
                        // argument list is rebuilt with ", "; for example, If(a, b) with a
                        // adjusted to a2 becomes If(a2, b).
                        if (arguments.Length == 2 && _g825._g830(value, "If("))
                        {
                            trueValue = arguments[0].Trim();
                            falseValue = arguments[1].Trim();

                            bool firstChanged = false;
                            if (!OperandScanner.Copyright_LorriVik_g2536(trueValue) && AdjustValue(ref trueValue, false))
                                firstChanged = true;

                            bool secondChanged = false;
                            if (!OperandScanner.Copyright_LorriVik_g2536(falseValue) && AdjustValue(ref falseValue, false))
                                secondChanged = true;

                            if (firstChanged || secondChanged)
                            {
                                value = _g825._g827(value, openPos + 1, closePos - openPos - 1, trueValue + ", " + falseValue);
                                return true;
                            }
                        }
                        else if (arguments.Length == 3)
                        {
                            // With three arguments, the first is the condition and is kept as
                            // written; the other two are the branches.
                            string condition = arguments[0].Trim();
                            trueValue = arguments[1].Trim();
                            falseValue = arguments[2].Trim();

                            string trueType, trueTypeArguments, trueArraySuffix;
                            // For a non-intrinsic target, two branches of different plain types
                            // may both map, through _g4564._g3835._g2435, to entries with the same
                            // _g391 text. In that case the true branch is cast to that text, so
                            // If(c, a, b) becomes If(c, (T)a, b) with T being that _g391, and the
                            // call returns without adjusting either branch. A true branch starting
                            // with CType( or a false branch starting with DirectCast( skips this.
                            if (IntrinsicType == _g352.None && !_g825._g830(trueValue, "CType(") && !_g825._g830(falseValue, "DirectCast(") &&
                                _g2770._g143(trueValue, out trueType, out trueTypeArguments, out trueArraySuffix, true, false) &&
                                trueArraySuffix.Length == 0 && trueTypeArguments.Length == 0)
                            {
                                _g388 trueTypeInfo = _g4564._g3835._g2435(trueType, _g2059._g2068(trueTypeArguments));
                                string falseType, falseTypeArguments, falseArraySuffix;
                                if (trueTypeInfo != null && _g2770._g143(falseValue, out falseType, out falseTypeArguments, out falseArraySuffix, true, false) &&
                                    falseArraySuffix.Length == 0 && falseTypeArguments.Length == 0 && trueType != falseType)
                                {
                                    _g388 falseTypeInfo = _g4564._g3835._g2435(falseType, _g2059._g2068(falseTypeArguments));
                                    if (falseTypeInfo != null && trueTypeInfo.Copyright_LorriVik_g391 == falseTypeInfo.Copyright_LorriVik_g391)
                                    {
                                        value = _g825._g827(value, openPos + 1, closePos - openPos - 1, condition + ", (" + trueTypeInfo.Copyright_LorriVik_g391 + ")" + trueValue + ", " + falseValue);
                                        return true;
                                    }
                                }
                            }

                            bool trueChanged = false;
                            if (!OperandScanner.Copyright_LorriVik_g2536(trueValue) && AdjustValue(ref trueValue, false))
                                trueChanged = true;

                            bool falseChanged = false;
                            if (!OperandScanner.Copyright_LorriVik_g2536(falseValue) && AdjustValue(ref falseValue, false))
                                falseChanged = true;

                            // For an object target, branches of different kinds, neither of them
                            // object, get the true branch cast to object. For example, branches
                            // typed Int and String give (object) before the true branch.
                            if (_isObject)
                            {
                                _g352 trueValueType = _g2770.Copyright_LorriVik_g2841(trueValue);
                                _g352 falseValueType = _g2770.Copyright_LorriVik_g2841(falseValue);
                                if (trueValueType != falseValueType && trueValueType != _g352.Object && falseValueType != _g352.Object)
                                {
                                    if (OperandScanner.Copyright_LorriVik_g2561(trueValue))
                                        trueValue = "(object)(" + trueValue + ")";
                                    else
                                        trueValue = "(object)" + trueValue;
                                    trueChanged = true;
                                }
                            }

                            if (trueChanged || falseChanged)
                            {
                                // The condition and both branches are rejoined with ", " inside
                                // the original brackets.
                                value = _g825._g827(value, openPos + 1, closePos - openPos - 1, condition + ", " + trueValue + ", " + falseValue);
                                return true;
                            }
                        }
                    }
                }
            }
        }
        return false;
    }

    // a VB string literal of more than one character, which a Char is not made of
    private static bool IsLongerString(string value)
    {
        // Doubled quotes count as one character. A literal such as "ab", 4 characters long, counts
        // as longer; "a", 3 characters long, does not. The four-quote literal for a single quote
        // shrinks to 2 characters after the Replace, so it does not count either.
        return _g3115._g3148(value) && value.Replace("\"\"", "\"").Length > 3;
    }

    /// <summary>
    /// Adjusts the value on the far side of an operator next to the target, which runs from
    /// targetStart to targetEnd in line. It first tries the value after an assignment or comparison
    /// operator that follows the target. Failing that, it adjusts the left operand of a comparison
    /// that ends at the target. When text before the target is rewritten, targetStart and targetEnd
    /// are moved so that they still bound the target.
    /// </summary>
    public void AdjustAssignment(ref string line, ref int targetStart, ref int targetEnd)
    {
        // A target that directly follows ')', per _g3115._g3182, is left alone.
        if (targetStart > 0 && _g3115._g3182(line, targetStart - 1) == ')')
            return;

        if (targetEnd < line.Length)
        {
            bool isComparison;
            // OperandScanner._g2547 reads the operator after targetEnd and reports whether that
            // operator compares.
            string assignmentOperator = OperandScanner._g2547(line, targetEnd, out isComparison);
            if (assignmentOperator.Length > 0)
            {
                // valueStart is just past the operator, which _g825._g835 finds from targetEnd.
                int valueStart = _g825._g835(line, assignmentOperator, targetEnd) + assignmentOperator.Length;
                isComparison |= assignmentOperator == "=" && _g3569._g3630(line, valueStart - 1, _g3115._g3164(line, '=', 0)); // a '=' after the statement's assignment, or in a condition, compares
                // Comparisons read the value with relational-or-higher binding, so the scan stops
                // before a weaker operator.
                string value = OperandScanner._g2550(line, valueStart - 1, isComparison ? _g2488.RelationalOrHigher : _g2488.None).Trim();
                if (isComparison) // VB's And, made '&' before this step, binds more loosely than the comparison: a == 1 & b == 1
                    value = _g3115.Copyright_LorriVik_g3161(value, '&')[0].Trim();
                // A {} assigned to a target that directly follows ']' is left alone.
                if (value == "{}" && assignmentOperator == "=" && _g3115._g3182(line, targetStart - 1) == ']')
                    return;

                int originalLength = value.Length;
                if (originalLength == 0)
                    return;

                // The value is searched for from valueStart, so the replacement lands on this
                // occurrence and not on an earlier one.
                int valuePos = _g825._g835(line, value, valueStart);
                // typeOfValue is set when the CodeWords._g2083 text before targetStart is var.
                if (AdjustValue(ref value, isComparison, targetStart > 0 && CodeWords._g2083(line, targetStart - 1) == "var"))
                {
                    line = _g825._g827(line, valuePos, originalLength, value);
                    // An equality test against a value that became default(...) is rewritten as
                    // object.Equals. The span from targetStart up to the bracket of the first '('
                    // after targetEnd is replaced, so x == default(T) becomes object.Equals(x,
                    // default(T)), and != gives " ! object.Equals(...)". targetStart then moves
                    // past the inserted prefix, and targetEnd follows it by the target's length.
                    if ((assignmentOperator == "==" || assignmentOperator == "!=") && _g825._g830(value, "default("))
                    {
                        int openPos = line.IndexOf('(', targetEnd);
                        int closePos = BracketMatching._g323(line, openPos);
                        if (closePos > -1)
                        {
                            string target = line.Substring(targetStart, targetEnd - targetStart);
                            if (assignmentOperator == "==")
                            {
                                line = _g825._g827(line, targetStart, 1 + closePos - targetStart, "object.Equals(" + target + ", " + value + ")");
                                targetStart += "object.Equals(".Length;
                            }
                            else
                            {
                                line = _g825._g827(line, targetStart, 1 + closePos - targetStart, " ! object.Equals(" + target + ", " + value + ")");
                                targetStart += " ! object.Equals(".Length;
                            }
                            targetEnd = targetStart + target.Length;
                        }
                    }
                }
                else if (isComparison && _isChar && IsLongerString(value)) // a Char and a longer String compare as Strings
                    line = _g825._g827(line, targetEnd, 0, ".ToString()");
                return;
            }
        }

        if (targetStart > 0)
        {
            // a member or an index after the target ("s[3]" of a String s is a Char) is not of this type
            if (targetEnd < line.Length && (_g3115._g3180(line, targetEnd) == '.' || _g3115._g3180(line, targetEnd) == '['))
                return;

            // OperandScanner's check reads a comparison operator that ends just before
            // targetStart.
            string comparisonOperator = OperandScanner.Copyright_LorriVik_g2546(line, targetStart);
            if (comparisonOperator.Length > 0)
            {
                int operatorPos = _g825._g838(line, comparisonOperator, targetStart - 1);
                // The left operand is read backward from the operator with relational-or-higher
                // binding, and only its last '&' part is kept. This mirrors the right-hand side,
                // which keeps the first part.
                string leftValue = _g3115.Copyright_LorriVik_g3161(OperandScanner._g2549(line, operatorPos, _g2488.RelationalOrHigher), '&')[^1].Trim();
                int originalLength = leftValue.Length;
                if (originalLength == 0)
                    return;

                // _g825._g838 searches backward from the operator for the operand text.
                int leftPos = _g825._g838(line, leftValue, operatorPos);
                if (AdjustValue(ref leftValue, true))
                {
                    line = _g825._g827(line, leftPos, originalLength, leftValue);
                    // The rewritten operand lies before the target, so both bounds shift by the
                    // change in length. For example, a 3-character operand that becomes 8
                    // characters moves both 5 to the right.
                    targetStart += leftValue.Length - originalLength;
                    targetEnd += leftValue.Length - originalLength;
                }
                else if (_isChar && IsLongerString(leftValue))
                    line = _g825._g827(line, targetEnd, 0, ".ToString()");
            }
        }
    }
}
