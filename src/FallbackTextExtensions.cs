/// <summary>
/// Replaces each character that the font's default variant has no glyph for with text from a
/// fallback table. Two data files are loaded once, on first use. Each code point owns three table
/// bytes, and byte two holds a length. Lengths 1 and 2 store the characters themselves; any other
/// length stores a little-endian offset into the strings file.
/// </summary>
public static class FallbackTextExtensions
{
	private static bool loaded;

	private static byte[] fallbackTable;

	private static string fallbackStrings;

	private static void EnsureLoaded()
	{
		if (loaded)
		{
			return;
		}
		// Setting the flag before the reads means the files are read on the first call only.
		loaded = true;

		fallbackTable = System.IO.File.ReadAllBytes(System.IO.Path.Combine(Palette2.DataDirectory, StringTable.dab(-320504251)));
		fallbackStrings = System.IO.File.ReadAllText(System.IO.Path.Combine(Palette2.DataDirectory, StringTable.dab(-320504239)));
	}

	public static string ReplaceUnsupportedGlyphs(this string text, FontMetrics font)
	{
		EnsureLoaded();
		System.Text.StringBuilder sb = new System.Text.StringBuilder();
		for (int i = 0; i < text.Length; ++i)
		{
			var astral = text[i];
			FontGlyphInfo gi;
			if (font.FontsByVariant[default(FontVariant)].TryGetGlyph(astral, out gi))
			{
				sb.Append(astral);
			}
			else
			{
				// Code point 233 starts at byte 699.
				int index = (int)(astral) * 3;
				if (i + 1 < text.Length && char.IsSurrogatePair(astral, text[i + 1]))
				{
					// A surrogate pair is looked up by its full code point, and both chars are
					// consumed; a lone surrogate is looked up as itself.
					index = (int)(char.ConvertToUtf32(astral, text[i + 1])) * 3;
					i++;
				}
				// A character whose entry lies past the end of the table is dropped from the
				// output.
				if (index + 2 < fallbackTable.Length)
				{
					int strLen = fallbackTable[index + 2];
					if (strLen == 1)
					{
						sb.Append((char)fallbackTable[index]);
					}
					else if (strLen == 2)
					{
						sb.Append((char)fallbackTable[index]);
						sb.Append((char)fallbackTable[index + 1]);
					}
					else
					{
						// Bytes 0x10 and 0x02 give offset 0x0210, which is 528, and strLen
						// characters are copied from there.
						int strIdx = fallbackTable[index] | (fallbackTable[index + 1] << 8);
						sb.Append(fallbackStrings.Substring(strIdx, strLen));
					}
				}
			}
		}
		return sb.ToString();
	}
}
