using System;
using System.Globalization;

/// <summary>
/// Reads and writes setting values as config text. A text that does not parse reads as no value,
/// so the setting keeps its default.
/// </summary>
public static class ConfigConverters
{
	public static Maybe<bool> LoadBool(string text)
	{
		bool value;
		return bool.TryParse(text, out value) ? value : MaybeHelper.None;
	}

	public static string SaveBool(bool value)
	{
		return value.ToString();
	}

	public static Maybe<int> LoadInt(string text)
	{
		int value;
		return int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : MaybeHelper.None;
	}

	public static string SaveInt(int value)
	{
		return value.ToString(CultureInfo.InvariantCulture);
	}

	public static Maybe<float> LoadFloat(string text)
	{
		float value;
		return float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : MaybeHelper.None;
	}

	public static string SaveFloat(float value)
	{
		return value.ToString("R", CultureInfo.InvariantCulture);
	}

	public static Maybe<Language> LoadLanguage(string text)
	{
		return LoadEnum<Language>(text);
	}

	public static string SaveLanguage(Language value)
	{
		return value.ToString();
	}

	public static Maybe<Key> LoadKey(string text)
	{
		return LoadEnum<Key>(text);
	}

	public static string SaveKey(Key value)
	{
		return value.ToString();
	}

	public static Maybe<KeyboardLayout> LoadControlMode(string text)
	{
		return LoadEnum<KeyboardLayout>(text);
	}

	public static string SaveControlMode(KeyboardLayout value)
	{
		return value.ToString();
	}

	public static Maybe<string> LoadString(string text)
	{
		return text;
	}

	public static string SaveString(string value)
	{
		return value;
	}

	/// <summary>
	/// Only a member's name is taken, not a number.
	/// </summary>
	private static Maybe<T> LoadEnum<T>(string text) where T : struct, Enum
	{
		T value;
		return Enum.TryParse(text, false, out value) && Enum.IsDefined(value) && !int.TryParse(text, out _) ? value : MaybeHelper.None;
	}
}
