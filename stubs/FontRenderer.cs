// Stand-in for the maker's native font rasteriser, which FontLoader.LoadFontData calls when
// BuildFlags.FeatureFlag09 is set. It hands the work on to StbTrueTypeSharp.
using System;
using System.Collections.Generic;
using StbTrueTypeSharp;

public static unsafe class FontRenderer
{
	private sealed class Font
	{
		public StbTrueType.stbtt_fontinfo Info;

		public float Scale;
	}

	private static readonly Dictionary<IntPtr, Font> fonts = new Dictionary<IntPtr, Font>();

	private static long lastHandle;

	/// <summary>
	/// Opens a TrueType file at a pixel height. The three sizes are what FontLoader's cache keeps
	/// as the atlas's Size, Ascent and Descent: the top of a line above the baseline, the lowest
	/// point below it (negative) and the step from one line to the next. Gives IntPtr.Zero when
	/// the file is not a font.
	/// </summary>
	public static IntPtr CreateFontRenderer(string fileName, float fontSize, out float maxDescent, out float maxHeight, out float maxWidth)
	{
		maxDescent = maxHeight = maxWidth = 0f;
		StbTrueType.stbtt_fontinfo info = StbTrueType.CreateFont(System.IO.File.ReadAllBytes(fileName), 0);
		if (info == null)
		{
			return IntPtr.Zero;
		}
		float scale = StbTrueType.stbtt_ScaleForPixelHeight(info, fontSize);
		int ascent, descent, lineGap;
		StbTrueType.stbtt_GetFontVMetrics(info, &ascent, &descent, &lineGap);
		maxDescent = ascent * scale;
		maxHeight = descent * scale;
		maxWidth = (ascent - descent + lineGap) * scale;
		IntPtr handle = new IntPtr(++lastHandle);
		fonts[handle] = new Font { Info = info, Scale = scale };
		return handle;
	}

	public static void DestroyFontRenderer(IntPtr renderer)
	{
		fonts.Remove(renderer);
	}

	/// <summary>
	/// The font's glyph for a code point, 0 when it has none.
	/// </summary>
	public static int GetGlyphIndex(IntPtr renderer, int codePoint)
	{
		return StbTrueType.stbtt_FindGlyphIndex(fonts[renderer].Info, codePoint);
	}

	/// <summary>
	/// Renders a glyph into buffer, one byte a pixel, the top row first. offsetX is the bitmap's
	/// left edge and offsetY its top, both from the pen on the baseline, Y up.
	/// </summary>
	public static void GetGlyphBitmap(IntPtr renderer, int glyphIndex, byte[] buffer, out int width, out int height, out int offsetX, out int offsetY, out float advanceX)
	{
		Font font = fonts[renderer];
		int x0, y0, x1, y1, advance, bearing;
		StbTrueType.stbtt_GetGlyphBitmapBox(font.Info, glyphIndex, font.Scale, font.Scale, &x0, &y0, &x1, &y1);
		StbTrueType.stbtt_GetGlyphHMetrics(font.Info, glyphIndex, &advance, &bearing);
		width = x1 - x0;
		height = y1 - y0;
		offsetX = x0;
		offsetY = -y0;
		advanceX = advance * font.Scale;
		if (width * height > 0 && width * height <= buffer.Length)
		{
			fixed (byte* pixels = buffer)
			{
				StbTrueType.stbtt_MakeGlyphBitmap(font.Info, pixels, width, height, width, font.Scale, font.Scale, glyphIndex);
			}
		}
	}
}
