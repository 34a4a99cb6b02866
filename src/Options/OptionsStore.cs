using System;
using System.Collections.Generic;
using System.IO;

/*
This class holds the conversion options under their snake_case keys.
An options file holds one 'key = value' a line.
*/
public static class OptionsStore
{
	private static readonly Dictionary<string, string> values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

	public static void Load(string optionsFilePath)
	{
		foreach (var line in File.ReadAllLines(optionsFilePath))
		{
			int equalsIndex = line.IndexOf('=');
			if (equalsIndex > 0)
				values[line.Substring(0, equalsIndex).Trim()] = line.Substring(equalsIndex + 1).Trim();
		}
	}

	public static bool GetBool(string key, bool defaultValue) =>
		values.TryGetValue(key, out var value) && bool.TryParse(value, out var result) ? result : defaultValue;

	public static void SetBool(string key, bool value) => values[key] = value.ToString();

	public static string GetString(string key, string defaultValue) =>
		values.TryGetValue(key, out var value) ? value : defaultValue;

	public static int GetInt(string key, int defaultValue) =>
		values.TryGetValue(key, out var value) && int.TryParse(value, out var result) ? result : defaultValue;

	public static void SetInt(string key, int value) => values[key] = value.ToString();

	public static T GetEnum<T>(string key, string defaultValue, IReadOnlyDictionary<string, T> names)
	{
		if (values.TryGetValue(key, out var value) && names.TryGetValue(value, out var result))
			return result;

		return names[defaultValue];
	}

	public static void SetEnum<T>(string key, T value) where T : Enum => values[key] = value.ToString();
}
