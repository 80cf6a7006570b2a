using System.Collections.Generic;

/// <summary>
/// A text in every language, Translations; Text() gives it in the current one.
/// </summary>
public sealed class LocalizedText
{
	public Dictionary<Language, string> Translations;

	public string Text()
	{
		return Translations[Fallbacks.CurrentLanguage];
	}

	public static explicit operator string(LocalizedText text)
	{
		return text.Text();
	}
}

public static class Localization
{
	/// <summary>
	/// The translations of an English text, found by the text and its key.
	/// </summary>
	public static LocalizedText Lookup(string text, string key)
	{
		return Fallbacks.Get(text, key);
	}
}
