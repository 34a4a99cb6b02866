/*
The helper classes written beside converted code where C# lacks a VB runtime behaviour: the name the converters call
and the C# text HelperClassManager writes (as it is: no usings, every type fully qualified; CRLF line breaks).
Each text holds only the members the converters emit calls to.
*/
internal static class HelperClasses
{
	// VB Left, Right, Mid and Replace (Universal/Console/Main.cs, with the Convert…UsingHelperMethod options).
	internal const string VBStringsClassName = "VBStrings";
	internal static readonly string VBStringsClassText = $$"""
		internal static class {{VBStringsClassName}}
		{
			public static string Left(string str, int Length)
			{
				if (Length < 0)
					throw new System.ArgumentException("Argument 'Length' must be greater or equal to zero.", "Length");
				if (str == null)
					return "";
				return Length >= str.Length ? str : str.Substring(0, Length);
			}

			public static string Right(string str, int Length)
			{
				if (Length < 0)
					throw new System.ArgumentException("Argument 'Length' must be greater or equal to zero.", "Length");
				if (str == null)
					return "";
				return Length >= str.Length ? str : str.Substring(str.Length - Length);
			}

			public static string Mid(string str, int Start)
			{
				return str == null ? null : Mid(str, Start, str.Length);
			}

			public static string Mid(string str, int Start, int Length)
			{
				if (Start <= 0)
					throw new System.ArgumentException("Argument 'Start' must be greater than zero.", "Start");
				if (Length < 0)
					throw new System.ArgumentException("Argument 'Length' must be greater or equal to zero.", "Length");
				if (str == null || Start > str.Length)
					return "";
				return Length >= str.Length - Start + 1 ? str.Substring(Start - 1) : str.Substring(Start - 1, Length);
			}

			public static string Replace(string Expression, string Find, string Replacement)
			{
				if (string.IsNullOrEmpty(Expression))
					return null;
				if (string.IsNullOrEmpty(Find))
					return Expression;
				return Expression.Replace(Find, Replacement ?? "");
			}
		}
		""".ReplaceLineEndings("\r\n");

	// VB Val and IsNumeric (_g3470.cs ConvertVal, ConvertedClass_18.cs ConvertIsNumeric).
	internal const string NumericHelperClassName = "NumericHelper";
	internal static readonly string NumericHelperClassText = $$"""
		internal static class {{NumericHelperClassName}}
		{
			public static double Val(object Expression)
			{
				if (Expression is bool)
					return (bool)Expression ? -1 : 0;
				System.IConvertible value = Expression as System.IConvertible;
				if (value != null && value.GetTypeCode() >= System.TypeCode.SByte && value.GetTypeCode() <= System.TypeCode.Decimal)
					return value.ToDouble(System.Globalization.CultureInfo.InvariantCulture);
				return Val(System.Convert.ToString(Expression, System.Globalization.CultureInfo.InvariantCulture));
			}

			public static double Val(string Expression)
			{
				if (Expression == null)
					return 0;
				string text = Expression.TrimStart(' ', '\t', '\r', '\n', '\u3000');
				if (text.Length > 1 && text[0] == '&' && "HhOo".IndexOf(text[1]) > -1)
				{
					int radix = text[1] == 'H' || text[1] == 'h' ? 16 : 8;
					long hexOrOctal = 0;
					for (int index = 2; index < text.Length; index++)
					{
						if (" \t\r\n\u3000".IndexOf(text[index]) > -1)
							continue;
						int digit = System.Uri.IsHexDigit(text[index]) ? System.Convert.ToInt32(text[index].ToString(), 16) : radix;
						if (digit >= radix)
							break;
						hexOrOctal = hexOrOctal * radix + digit;
					}
					return hexOrOctal <= uint.MaxValue ? unchecked((int)hexOrOctal) : hexOrOctal;
				}
				System.Text.StringBuilder number = new System.Text.StringBuilder();
				bool point = false;
				bool exponent = false;
				foreach (char character in text)
				{
					if (" \t\r\n\u3000".IndexOf(character) > -1)
						continue;
					if (character >= '0' && character <= '9')
						number.Append(character);
					else if ((character == '+' || character == '-') && (number.Length == 0 || number[number.Length - 1] == 'E'))
						number.Append(character);
					else if (character == '.' && !point && !exponent)
					{
						point = true;
						number.Append(character);
					}
					else if ("eEdD".IndexOf(character) > -1 && !exponent && number.Length > 0)
					{
						exponent = true;
						number.Append('E');
					}
					else
						break;
				}
				string digits = number.ToString().TrimEnd('E', '+', '-');
				double result;
				return double.TryParse(digits, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out result) ? result : 0;
			}

			public static bool IsNumeric(object Expression)
			{
				if (Expression is string || Expression is char)
				{
					string text = Expression.ToString().Trim();
					if (text.Length > 2 && text[0] == '&' && (text[1] == 'H' || text[1] == 'h'))
						return text.Substring(2).TrimStart("0123456789abcdefABCDEF".ToCharArray()).Length == 0;
					if (text.Length > 2 && text[0] == '&' && (text[1] == 'O' || text[1] == 'o'))
						return text.Substring(2).TrimStart("01234567".ToCharArray()).Length == 0;
					double result;
					return double.TryParse(text, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, out result);
				}
				System.IConvertible value = Expression as System.IConvertible;
				return value != null && value.GetTypeCode() >= System.TypeCode.Boolean && value.GetTypeCode() <= System.TypeCode.Decimal;
			}
		}
		""".ReplaceLineEndings("\r\n");

	// VB StrReverse, LSet, RSet, the Mid statement and My.Application.CommandLineArgs (_g3470.cs, InstantCSharpConsole/Copyright_LorriVik.cs, _g1450.cs).
	internal const string ConversionHelperClassName = "ConversionHelper";
	internal static readonly string ConversionHelperClassText = $$"""
		internal static class {{ConversionHelperClassName}}
		{
			public static System.Collections.ObjectModel.ReadOnlyCollection<string> CommandLineArgs
			{
				get
				{
					string[] args = System.Environment.GetCommandLineArgs();
					string[] arguments = new string[args.Length - 1];
					System.Array.Copy(args, 1, arguments, 0, arguments.Length);
					return new System.Collections.ObjectModel.ReadOnlyCollection<string>(arguments);
				}
			}

			public static string StrReverse(string Expression)
			{
				if (Expression == null)
					return "";
				System.Globalization.StringInfo elements = new System.Globalization.StringInfo(Expression);
				System.Text.StringBuilder reversed = new System.Text.StringBuilder(Expression.Length);
				for (int index = elements.LengthInTextElements - 1; index >= 0; index--)
					reversed.Append(elements.SubstringByTextElements(index, 1));
				return reversed.ToString();
			}

			public static string LSet(string Source, int Length)
			{
				if (Length == 0)
					return "";
				if (Source == null)
					return new string(' ', Length);
				return Length > Source.Length ? Source.PadRight(Length) : Source.Substring(0, Length);
			}

			public static string RSet(string Source, int Length)
			{
				if (Length == 0)
					return "";
				if (Source == null)
					return new string(' ', Length);
				return Length > Source.Length ? Source.PadLeft(Length) : Source.Substring(0, Length);
			}

			public static void MidStatement(ref string target, int start, string insert, int length = int.MaxValue)
			{
				int targetLength = target == null ? 0 : target.Length;
				if (start < 1 || start > targetLength)
					throw new System.ArgumentException("Argument 'Start' is not a valid value.");
				if (length < 0)
					throw new System.ArgumentException("Argument 'Length' is not a valid value.");
				int count = System.Math.Min(System.Math.Min(insert == null ? 0 : insert.Length, length), targetLength - start + 1);
				if (count > 0)
					target = target.Substring(0, start - 1) + insert.Substring(0, count) + target.Substring(start - 1 + count);
			}
		}
		""".ReplaceLineEndings("\r\n");

	// VB DateDiff (three arguments, the interval as DateInterval) and IsDate (_g3470.cs ConvertDateDiff, ConvertedClass_18.cs ConvertIsDate).
	internal const string DateHelperClassName = "DateHelper";
	internal static readonly string DateHelperClassText = $$"""
		internal static class {{DateHelperClassName}}
		{
			public enum DateInterval
			{
				Year,
				Quarter,
				Month,
				DayOfYear,
				Day,
				WeekOfYear,
				Weekday,
				Hour,
				Minute,
				Second
			}

			public static long DateDiff(DateInterval Interval, System.DateTime Date1, System.DateTime Date2)
			{
				System.TimeSpan span = Date2 - Date1;
				switch (Interval)
				{
					case DateInterval.Year:
						return Date2.Year - Date1.Year;
					case DateInterval.Quarter:
						return (Date2.Year - Date1.Year) * 4 + (Date2.Month - 1) / 3 - (Date1.Month - 1) / 3;
					case DateInterval.Month:
						return (Date2.Year - Date1.Year) * 12 + Date2.Month - Date1.Month;
					case DateInterval.WeekOfYear:
						return (long)(Date2.AddDays(-(int)Date2.DayOfWeek) - Date1.AddDays(-(int)Date1.DayOfWeek)).TotalDays / 7;
					case DateInterval.Weekday:
						return (long)span.TotalDays / 7;
					case DateInterval.Hour:
						return (long)span.TotalHours;
					case DateInterval.Minute:
						return (long)span.TotalMinutes;
					case DateInterval.Second:
						return (long)span.TotalSeconds;
					default:
						return (long)span.TotalDays;
				}
			}

			public static bool IsDate(object Expression)
			{
				if (Expression is System.DateTime)
					return true;
				System.DateTime result;
				return Expression is string && System.DateTime.TryParse((string)Expression, System.Globalization.CultureInfo.CurrentCulture, System.Globalization.DateTimeStyles.AllowWhiteSpaces, out result);
			}
		}
		""".ReplaceLineEndings("\r\n");

	// VB's Collection (1-based, optional case-insensitive keys), the type VB Collection declarations become (_g1449.cs ConvertTypeName).
	internal const string VBCollectionClassName = "VBCollection";
	internal static readonly string VBCollectionClassText = $$"""
		internal sealed class {{VBCollectionClassName}} : System.Collections.IEnumerable
		{
			private readonly System.Collections.Generic.List<object> items = new System.Collections.Generic.List<object>();
			private readonly System.Collections.Generic.List<string> keys = new System.Collections.Generic.List<string>();

			public int Count
			{
				get
				{
					return items.Count;
				}
			}

			public object this[int Index]
			{
				get
				{
					return items[Index - 1];
				}
			}

			public object this[string Key]
			{
				get
				{
					return items[KeyIndex(Key)];
				}
			}

			public void Add(object Item, string Key = null, object Before = null, object After = null)
			{
				if (Contains(Key))
					throw new System.ArgumentException("Add failed. Duplicate key value supplied.");
				int index = items.Count;
				if (Before != null)
					index = Before is string ? KeyIndex((string)Before) : System.Convert.ToInt32(Before) - 1;
				else if (After != null)
					index = (After is string ? KeyIndex((string)After) : System.Convert.ToInt32(After) - 1) + 1;
				items.Insert(index, Item);
				keys.Insert(index, Key);
			}

			public bool Contains(string Key)
			{
				return Key != null && keys.FindIndex(key => string.Equals(key, Key, System.StringComparison.OrdinalIgnoreCase)) > -1;
			}

			public void Remove(int Index)
			{
				items.RemoveAt(Index - 1);
				keys.RemoveAt(Index - 1);
			}

			public void Remove(string Key)
			{
				Remove(KeyIndex(Key) + 1);
			}

			public void Clear()
			{
				items.Clear();
				keys.Clear();
			}

			public System.Collections.IEnumerator GetEnumerator()
			{
				return items.GetEnumerator();
			}

			private int KeyIndex(string Key)
			{
				int index = Key == null ? -1 : keys.FindIndex(key => string.Equals(key, Key, System.StringComparison.OrdinalIgnoreCase));
				if (index == -1)
					throw new System.ArgumentException("Argument 'Key' is not a valid value.");
				return index;
			}
		}
		""".ReplaceLineEndings("\r\n");

	// VB's numeric casts CDbl … CUShort with VB rules: True is -1, strings parse in the current culture (and &H/&O), banker's rounding, overflow throws (_6_-_CType.cs with ConvertVBNumericCastsStrictly).
	internal const string VBCastingClassName = "VBCasting";
	internal static readonly string VBCastingClassText = $$"""
		internal static class {{VBCastingClassName}}
		{
			public static double CDbl(object Expression) { return System.Convert.ToDouble(Number(Expression)); }
			public static float CSng(object Expression) { return System.Convert.ToSingle(Number(Expression)); }
			public static long CLng(object Expression) { return System.Convert.ToInt64(Number(Expression)); }
			public static int CInt(object Expression) { return System.Convert.ToInt32(Number(Expression)); }
			public static short CShort(object Expression) { return System.Convert.ToInt16(Number(Expression)); }
			public static byte CByte(object Expression) { return Expression is bool ? ((bool)Expression ? byte.MaxValue : (byte)0) : System.Convert.ToByte(Number(Expression)); }
			public static sbyte CSByte(object Expression) { return System.Convert.ToSByte(Number(Expression)); }
			public static ulong CULng(object Expression) { return Expression is bool ? ((bool)Expression ? ulong.MaxValue : 0) : System.Convert.ToUInt64(Number(Expression)); }
			public static uint CUInt(object Expression) { return Expression is bool ? ((bool)Expression ? uint.MaxValue : 0) : System.Convert.ToUInt32(Number(Expression)); }
			public static ushort CUShort(object Expression) { return Expression is bool ? ((bool)Expression ? ushort.MaxValue : (ushort)0) : System.Convert.ToUInt16(Number(Expression)); }

			private static object Number(object Expression)
			{
				if (Expression is bool)
					return (bool)Expression ? -1 : 0;
				string text = Expression as string;
				if (text == null)
					return Expression;
				text = text.Trim();
				if (text.StartsWith("&H", System.StringComparison.OrdinalIgnoreCase))
					return System.Convert.ToInt64(text.Substring(2), 16);
				if (text.StartsWith("&O", System.StringComparison.OrdinalIgnoreCase))
					return System.Convert.ToInt64(text.Substring(2), 8);
				decimal value;
				if (decimal.TryParse(text, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, out value))
					return value;
				return double.Parse(text, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture);
			}
		}
		""".ReplaceLineEndings("\r\n");

	// What remains of My.Computer once MyNamespaceConverter has replaced its other members (_g1450.cs; FileSystem is not covered).
	// HelperClassManager puts the project's root namespace before "namespace My".
	internal const string MyComputerClassName = "Computer";
	internal static readonly string MyComputerClassText = $$"""
		namespace My
		{
			internal static class {{MyComputerClassName}}
			{
				internal static class Audio
				{
					private static System.Media.SoundPlayer player;

					public static void Play(string location)
					{
						Stop();
						player = new System.Media.SoundPlayer(location);
						player.Play();
					}

					public static void PlaySystemSound(System.Media.SystemSound systemSound)
					{
						systemSound.Play();
					}

					public static void Stop()
					{
						if (player != null)
							player.Stop();
					}
				}

				internal static class Info
				{
					public static string OSFullName
					{
						get
						{
							return System.Runtime.InteropServices.RuntimeInformation.OSDescription;
						}
					}

					public static System.Globalization.CultureInfo InstalledUICulture
					{
						get
						{
							return System.Globalization.CultureInfo.InstalledUICulture;
						}
					}
				}

				internal static class Network
				{
					public static bool IsAvailable
					{
						get
						{
							return System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable();
						}
					}

					public static bool Ping(string hostNameOrAddress, int timeout = 500)
					{
						using (System.Net.NetworkInformation.Ping ping = new System.Net.NetworkInformation.Ping())
							return ping.Send(hostNameOrAddress, timeout).Status == System.Net.NetworkInformation.IPStatus.Success;
					}

					public static void DownloadFile(string address, string destinationFileName)
					{
						using (System.Net.WebClient client = new System.Net.WebClient())
							client.DownloadFile(address, destinationFileName);
					}
				}
			}
		}
		""".ReplaceLineEndings("\r\n");

	// VB's ThreadSafeObjectProvider(Of T): one instance of T per thread, for the My.* default instances (CSharpConversion.Core.Misc.cs).
	internal const string ThreadSafeObjectProviderClassName = "ThreadSafeObjectProvider";
	internal static readonly string ThreadSafeObjectProviderClassText = $$"""
		internal sealed class {{ThreadSafeObjectProviderClassName}}<T> where T : new()
		{
			private readonly System.Threading.ThreadLocal<T> instance = new System.Threading.ThreadLocal<T>(() => new T());

			public T GetInstance
			{
				get
				{
					return instance.Value;
				}
			}
		}
		""".ReplaceLineEndings("\r\n");
}
