/*
 * Declares fixed temporary identifier names sharing one prefix, and a read-only interface pairing
 * an integer index with a text string.
 */
using System;

internal static class TempNames
{
	/// <summary>
	/// Each of the other constants extends this text with a type-named suffix.
	/// </summary>
	public const string Temp = "ConverterCoreTemp";
	public const string TempSignedChar = "ConverterCoreTempSignedChar";
	public const string TempUnsignedChar = "ConverterCoreTempUnsignedChar";
	public const string TempLong = "ConverterCoreTempLong";
	public const string TempUnsignedInt = "ConverterCoreTempUnsignedInt";
	public const string TempUnsignedLong = "ConverterCoreTempUnsignedLong";
	public const string TempUnsignedShort = "ConverterCoreTempUnsignedShort";
}

internal interface IIndexedText
{
	int Index { get; }
	string Text { get; }
}
