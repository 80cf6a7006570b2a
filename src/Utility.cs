using System;
using System.Collections.Generic;
using System.Linq;

public static class Utility
{
	/// <summary>
	/// The remainder that is never negative: Mod(-1, 6) is 5.
	/// </summary>
	public static int Mod(int value, int divisor)
	{
		int result = value % divisor;
		return result < 0 ? result + divisor : result;
	}

	/// <summary>
	/// Clamps an int to min..max.
	/// </summary>
	public static int ClampInt(int value, int min, int max)
	{
		return Math.Max(min, Math.Min(max, value));
	}

	/// <summary>
	/// Clamps to 0..1.
	/// </summary>
	public static float Clamp(float value)
	{
		return Math.Max(0f, Math.Min(1f, value));
	}

	public static Vector2 Lerp(Vector2 from, Vector2 to, float t)
	{
		return from + (to - from) * t;
	}

	/// <summary>
	/// Interpolates each axis by its own factor.
	/// </summary>
	public static Vector2 Lerp(Vector2 from, Vector2 to, Vector2 t)
	{
		return from + (to - from) * t;
	}

	/// <summary>
	/// Maps value from inMin..inMax onto outMin..outMax, holding at the ends outside that range.
	/// </summary>
	public static float remap(float value, float inMin, float inMax, float outMin, float outMax)
	{
		float t = Clamp((value - inMin) / (inMax - inMin));
		return outMin + (outMax - outMin) * t;
	}

	/// <summary>
	/// Eases in and out over 0..1, holding at the ends.
	/// </summary>
	public static float ease2(float t)
	{
		t = Clamp(t);
		return t * t * (3f - 2f * t);
	}

	public static Maybe<T> FirstOrNone<T>(IEnumerable<T> items)
	{
		foreach (T item in items)
		{
			return item;
		}
		return MaybeHelper.None;
	}

	public static Maybe<int> FindIndex<T>(T[] items, Func<T, bool> match)
	{
		for (int i = 0; i < items.Length; i++)
		{
			if (match(items[i]))
			{
				return i;
			}
		}
		return MaybeHelper.None;
	}

	public static int maxOrDefault(IEnumerable<int> values, int fallback)
	{
		return values.DefaultIfEmpty(fallback).Max();
	}

	public static float NextFloat(this Random random, float min, float max)
	{
		return min + (float)random.NextDouble() * (max - min);
	}

	/// <summary>
	/// Lower-case letters and digits.
	/// </summary>
	public static string RandomString(Random random, int length)
	{
		const string characters = "abcdefghijklmnopqrstuvwxyz0123456789";
		char[] result = new char[length];
		for (int i = 0; i < length; i++)
		{
			result[i] = characters[random.Next(characters.Length)];
		}
		return new string(result);
	}

	public static void Shuffle<T>(Random random, List<T> items)
	{
		for (int i = items.Count - 1; i > 0; i--)
		{
			int j = random.Next(i + 1);
			T swap = items[i];
			items[i] = items[j];
			items[j] = swap;
		}
	}

	/// <summary>
	/// Makes a string safe to draw: glyphs the regular font lacks are replaced or dropped.
	/// </summary>
	public static string SanitizeText(this string text)
	{
		return text.ReplaceUnsupportedGlyphs(Assets.Fonts().Regular);
	}

	/// <summary>
	/// A text in the current language, where the game's texts have it.
	/// </summary>
	public static string Localize(string text)
	{
		return Localization.Lookup(text, string.Empty).Text();
	}

	public static int BytesPerPixel(ColorChannels channels)
	{
		return channels == ColorChannels.R ? 1 : 4;
	}

	/// <summary>
	/// A type's name with its type arguments, such as List&lt;String&gt;.
	/// </summary>
	public static string FormatTypeName(Type type)
	{
		if (!type.IsGenericType)
		{
			return type.Name;
		}
		string name = type.Name.Substring(0, type.Name.IndexOf('`'));
		return name + "<" + string.Join(", ", type.GetGenericArguments().Select(FormatTypeName)) + ">";
	}
}

public static class TextHelper
{
	public static string Normalize(string text)
	{
		return text.Trim();
	}
}
