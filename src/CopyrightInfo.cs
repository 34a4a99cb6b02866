using System;

public static class CopyrightInfo
{
	private static string ConversionStart(string converterTypeName)
	{
		switch (converterTypeName)
		{
			case "Java to Python Converter":
			case "C++ to Python Converter":
				return "2021";
			case "C# to Python Converter":
				return "2022";
			case "Instant C#":
			case "Instant VB":
				return "2003";
			case "C# to C++ Converter":
				return "2004";
			case "C++ to C# Converter":
			case "C++ to Java Converter":
				return "2006";
			case "Java to C++ Converter":
			case "Java to C# Converter":
			case "C# to Java Converter":
				return "2007";
			default:
				return "";
		}
	}

	private static string ConversionEnd
	{
		get
		{
			return "2024";
		}
	}

	public static string CopyrightYearRange(string converterTypeName)
	{
		// ConversionStart runs twice, once for the comparison and once for the joined string; a
		// start equal to the end year yields one year instead of a range such as "X - X".
		if (ConversionStart(converterTypeName) == ConversionEnd)
		{
			return ConversionEnd;
		}
		return ConversionStart(converterTypeName) + " - " + ConversionEnd;
	}
}
