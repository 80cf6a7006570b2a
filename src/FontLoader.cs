using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Diagnostics;

/// <summary>Loads fonts from a TrueType font file.</summary>
public static class FontLoader
{
  /// <summary>The size of each generated font texture.</summary>
  private static readonly Index2 TextureSize = new Index2(512, 512);
  /// <summary>The padding value that is part of the cached font's file name.</summary>
  private static readonly int InternalTexturePadding = 7;

  /// <summary>Returns a newly created font.</summary>
  /// <param name="fileName">The name of the file.</param>
  /// <param name="fontSize">The font size.</param>
  /// <param name="padding">The padding added to the font's descent.</param>
  /// <param name="characterRanges">The character ranges.</param>
  public static FontAtlas LoadFontData(string fileName, float fontSize, int padding, List<IntPair> characterRanges)
  {
    // The cache name is built before the default range is inserted, so the count in it excludes
    // that range. A file is regenerated only when it is missing, so changing range contents while
    // keeping the same count reuses the old file.
    var cachedFont = Path.Combine(Palette2.CacheDirectory, StringTable.Get(-320504072),
      $"{Path.GetFileNameWithoutExtension(fileName)}-{fontSize}-{characterRanges.Count}-{InternalTexturePadding}");

    // With the flag off, the cache file must already exist, or ReadAllBytes below throws
    // FileNotFoundException.
    if (BuildFlags.FeatureFlag09 && !File.Exists(cachedFont))
    {
      var stopwatch = Time.Now();

      // The caller's list is modified: range (0, 0) goes first, so glyph 0 leads the glyph list
      // and the written ranges.
      characterRanges.Insert(0, new IntPair(0, 0)); // Add default letter

      var fontRenderer = FontRenderer.CreateFontRenderer(fileName, fontSize, out float maxDescent, out float maxHeight, out float maxWidth);
      if (fontRenderer == IntPtr.Zero)
        throw new DebugAbortException("Could not load font " + fileName);

      // Find and render all necessary glyphs
      var tempBuffer = new byte[1024 * 1024];
      var fontRenderState = new FontAtlasBuilder()
      {
        Renderer = fontRenderer,
        FontSize = fontSize,
        GlyphBuffer = tempBuffer,
        AtlasSize = TextureSize
      };

      // Glyph 0 is rendered before any range, and the result is returned later for every character
      // the font lacks.
      fontRenderState.DefaultGlyph = FindGlyphIndexIn(fontRenderState, index: 0);

      var allGlyphInfos = new List<FontGlyphInfo>();
      foreach (var cr in characterRanges)
      {
        // Width is the first code point and Height the last, inclusive. For example, (32, 126)
        // yields 95 glyphs.
        for (int i = cr.Width; i <= cr.Height; ++i)
        {
          var glyphInfo = FindGlyphIndexIn(fontRenderState, i);
          allGlyphInfos.Add(glyphInfo);
        }
      }

      // The native renderer is freed once all glyphs are rendered. After this point the builder's
      // Renderer handle must not be used.
      FontRenderer.DestroyFontRenderer(fontRenderer);

      // Generate font file
      var fontSerializer = new DataWriter();
      // The write order here must match the read order below: three header floats, then the
      // ranges, the glyphs (one int and seven floats each) and the pages.
      fontSerializer.WriteFloat(maxDescent);
      fontSerializer.WriteFloat(maxHeight);
      fontSerializer.WriteFloat(maxWidth);
      var pages = characterRanges.Count;
      fontSerializer.addInt32(pages);
      foreach (var cr in characterRanges)
      {
        fontSerializer.addInt32(cr.Width);
        fontSerializer.addInt32(cr.Height);
      }
      var glyphInfoCount = allGlyphInfos.Count;
      fontSerializer.addInt32(glyphInfoCount);
      foreach (var gi in allGlyphInfos)
      {
        fontSerializer.addInt32(gi.TextureIndex);
        fontSerializer.WriteFloat(gi.X);
        fontSerializer.WriteFloat(gi.Y);
        fontSerializer.WriteFloat(gi.Width);
        fontSerializer.WriteFloat(gi.Height);
        fontSerializer.WriteFloat(gi.OffsetX);
        fontSerializer.WriteFloat(gi.OffsetY);
        fontSerializer.WriteFloat(gi.AdvanceX);
      }
      var generatedTextureCount = fontRenderState.Pages.Count;
      fontSerializer.addInt32(generatedTextureCount);
      foreach (var tex in fontRenderState.Pages)
      {
        fontSerializer.addInt32(tex.GetWidth());
        fontSerializer.addInt32(tex.GetHeight());
        // Page data is one byte per pixel, which matches the R-only format used when reading.
        fontSerializer.WriteBytes(tex.Data);
      }

      Directory.CreateDirectory(Path.Combine(Palette2.CacheDirectory, StringTable.Get(-320504072)));
      File.WriteAllBytes(cachedFont, fontSerializer.ToArray());
      var elapsedTime = (Time.Now() - stopwatch).TotalMilliseconds();
      if (BuildFlags.FeatureFlag19)
        Trace.WriteLine($"Cached {cachedFont} in {elapsedTime}ms");
    }

    var fontLoaderTime = Time.Now();

    var font = new FontAtlas();
    font.AtlasSize = TextureSize.ToVector2();
    // The read order must mirror the writer above field for field.
    var deserial = new DataReader(File.ReadAllBytes(cachedFont));
    font.Size = deserial.ReadFloat();
    font.Ascent = deserial.ReadFloat();
    font.Descent = deserial.ReadFloat();
    font.LineGap = 2f;
    var pageCount = deserial.getInt32();
    font.CharRanges = new List<IntPair>();
    for (int i = 0; i < pageCount; ++i)
    {
      var minChar = deserial.getInt32();
      var maxChar = deserial.getInt32();
      font.CharRanges.Add(new IntPair(minChar, maxChar));
    }

    var glyphCount = deserial.getInt32();
    font.Glyphs = new List<FontGlyphInfo>();
    for (int i = 0; i < glyphCount; ++i)
    {
      var textureIndex = deserial.getInt32();
      var x = deserial.ReadFloat();
      var y = deserial.ReadFloat();
      var width = deserial.ReadFloat();
      var height = deserial.ReadFloat();
      var offsetX = deserial.ReadFloat();
      var offsetY = deserial.ReadFloat();
      var advanceX = deserial.ReadFloat();
      var glyphInfo = new FontGlyphInfo()
      {
        TextureIndex = textureIndex,
        X = x,
        Y = y,
        Width = width,
        Height = height,
        OffsetX = offsetX,
        OffsetY = offsetY,
        AdvanceX = advanceX
      };
      font.Glyphs.Add(glyphInfo);
    }

    var textureCount = deserial.getInt32();
    font.Pages = new Texture[textureCount];
    for (int i = 0; i < textureCount; ++i)
    {
      var format = ColorChannels.R;
      var width = deserial.getInt32();
      var height = deserial.getInt32();
      // Byte count is width * height * bytes per pixel. For example, 512 * 512 * 1 = 262144 for a
      // single-channel page.
      var pixelData = deserial.ReadBytes(width * height * Utility.BytesPerPixel(format));
      var textureInfo = new PixelBuffer(format, width, height, pixelData);
      font.Pages[i] = Presenter.CreateTextureFromPixels(textureInfo);
    }

    var fontLoadTime = (Time.Now() - fontLoaderTime).TotalMilliseconds();
    if (BuildFlags.FeatureFlag19)
      Trace.WriteLine($"Load {cachedFont} ({font.Pages.Length}) in {fontLoadTime}ms");

    // Padding is applied after loading and is not stored in the cache, so different paddings share
    // one cache file.
    font.Descent += padding;
    return font;
  }

  /// <summary>Used internally to keep track of things during font generation.</summary>
  public sealed class FontAtlasBuilder
  {
    /// <summary>The handle to the font renderer.</summary>
    public IntPtr Renderer;
    /// <summary>The size of each generated texture.</summary>
    public Index2 AtlasSize;
    /// <summary>The size of the font to generate.</summary>
    public float FontSize;
    /// <summary>Temporary storage for the pixels of a single glyph.</summary>
    public byte[] GlyphBuffer;

    /// <summary>All of the textures so far generated.</summary>
    public List<PixelBuffer> Pages = new List<PixelBuffer>();
    /// <summary>The current X position in the texture being generated.</summary>
    public int CursorX;
    /// <summary>The current Y position in the texture being generated.</summary>
    public int CursorY;
    /// <summary>
    /// The bottom edge of the tallest glyph in the current row. The next row starts 4 pixels below
    /// it.
    /// </summary>
    public int RowHeight;

    /// <summary>The default glyph we return for an unknown character.</summary>
    public FontGlyphInfo DefaultGlyph;
  }

  /// <summary>Loads a glpyh from the font at the specified index and puts it into a texture.</summary>
  /// <param name="fontRenderState">The font's information.</param>
  /// <param name="index">The index of the glyph.</param>
  private static FontGlyphInfo FindGlyphIndexIn(FontAtlasBuilder fontRenderState, int index)
  {
    var textureWidth = fontRenderState.AtlasSize.X;
    var textureHeight = fontRenderState.AtlasSize.Y;
    var glyphIndex = FontRenderer.GetGlyphIndex(fontRenderState.Renderer, index);
    // Glyph index 0 means the font has no glyph for this character.
    if (glyphIndex == 0)
    {
      return fontRenderState.DefaultGlyph;
    }

    int width, height, offsetX, offsetY;
    float advanceX;
    FontRenderer.GetGlyphBitmap(fontRenderState.Renderer, glyphIndex, fontRenderState.GlyphBuffer, out width, out height, out offsetX, out offsetY, out advanceX);
    // The glyph buffer is 1024 * 1024 bytes, so width * height must not exceed 1048576.
    if (width * height > fontRenderState.GlyphBuffer.Length)
      throw new DebugAbortException("Too large glyph");

    // Move onto a new line if current one is exceeded
    if (fontRenderState.CursorX + width + 4 > textureWidth)
    {
      fontRenderState.CursorY = fontRenderState.RowHeight + 4;
      fontRenderState.CursorX = 4;
    }

    // Also move onto a new texture if necessary
    if (fontRenderState.Pages.Count == 0 || fontRenderState.CursorY + height > textureHeight)
    {
      if (fontRenderState.Pages.Count >= 200)
        throw new DebugAbortException("Too many textures for font");

      fontRenderState.Pages.Add(new PixelBuffer(ColorChannels.R, textureWidth, textureHeight, new byte[textureWidth * textureHeight]));
      fontRenderState.CursorX = 4;
      fontRenderState.CursorY = 4;
      fontRenderState.RowHeight = 4;
    }

    // Track image information
    var glyphInfo = new FontGlyphInfo();
    // Glyphs are always placed on the newest page, so its index is the page count minus one.
    glyphInfo.TextureIndex = (fontRenderState.Pages.Count - 1);
    glyphInfo.X = fontRenderState.CursorX;
    glyphInfo.Y = fontRenderState.CursorY;
    glyphInfo.Width = width;
    glyphInfo.Height = height;
    glyphInfo.OffsetX = offsetX;
    // For example, a bitmap offset of 10 with a height of 14 gives -4.
    glyphInfo.OffsetY = offsetY - height;
    glyphInfo.AdvanceX = advanceX;

    // Save the glyph
    var texture = fontRenderState.Pages.Last();
    for (int y = 0; y < height; ++y)
    {
      for (int x = 0; x < width; ++x)
      {
        var pixelX = fontRenderState.CursorX + x;
        var pixelY = fontRenderState.CursorY + y;
        // Pixels falling outside the page are dropped instead of written out of bounds.
        if (pixelX >= textureWidth || pixelY >= textureHeight)
          continue;
        // Rows are copied in reverse, so the buffer's last row lands at CursorY.
        var brightness = fontRenderState.GlyphBuffer[(height - y - 1) * width + x];
        texture.Data[pixelY * textureWidth + pixelX] = brightness;
      }
    }

    fontRenderState.RowHeight = Math.Max(fontRenderState.RowHeight, fontRenderState.CursorY + height);
    fontRenderState.CursorX += width + 4;

    return glyphInfo;
  }

  /// <summary>Loads a custom font from multiple font files.</summary>
  /// <param name="regularFontFile">The font to load.</param>
  /// <param name="largeFontFile">The font to load for large text.</param>
  /// <param name="asteriskFontFile">The third font to load.</param>
  /// <param name="fontSize">The font size.</param>
  /// <param name="padding">The padding.</param>
  /// <param name="useOutlineGlyphs">Whether to use outline glyphs.</param>
  /// <param name="nonOutlineFont">The fallback non-outline font.</param>
  /// <param name="kerningPairs">The kerning pairs.</param>
  /// <returns>The newly created font.</returns>
  public static FontMetrics CreateFontFamily(
    string regularFontFile, string largeFontFile, string asteriskFontFile,
    float fontSize, int padding, bool useOutlineGlyphs, FontMetrics nonOutlineFont,
    Dictionary<KerningPair, float> kerningPairs)
  {
    return new FontMetrics(
      LoadCustomFont(regularFontFile, fontSize, padding, useOutlineGlyphs),
      LoadCustomFont(largeFontFile, fontSize, padding, useOutlineGlyphs),
      LoadCustomFont(asteriskFontFile, fontSize, padding, useOutlineGlyphs),
      fontSize, nonOutlineFont, kerningPairs);
  }

  private static FontAtlas LoadCustomFont(string fileName, float fontSize, int padding, bool useOutlineGlyphs)
  {
    fileName = Path.Combine(Palette2.ContentDirectory, StringTable.Get(-320504339), fileName);

    FontAtlas font = null;
    foreach (var ccf in FontMetrics.GetZones())
    {
      // Atlases are reused only when path, size and outline flag all match. The size is compared
      // with exact float equality.
      if (fileName == ccf.Name && fontSize == ccf.Scale && useOutlineGlyphs == ccf.IsVisible)
      {
        font = ccf.Owner;
        break;
      }
    }

    if (font == null)
    {
      var charRanges = useOutlineGlyphs ? FontAtlas.ExtendedCharRanges() : FontAtlas.DefaultCharRanges();
      font = LoadFontData(fileName, fontSize, padding, charRanges);
      // Each newly loaded atlas is recorded so that later calls with the same key reuse it.
      FontMetrics.GetZones().Add(new Zone()
      {
        Name = fileName,
        Scale = fontSize,
        IsVisible = useOutlineGlyphs,
        Owner = font
      });
    }

    return font;
  }

  /// <summary>
  /// Loads a font from a texture holding a grid of 16 by 16 characters.
  /// </summary>
  /// <param name="fileName">The file path.</param>
  public static FontAtlas LoadBitmapFont(string fileName)
  {
    var fontTexture = Presenter.LoadTexture(fileName, ColorChannels.R);
    TextureLoader.Upload(fontTexture, LoadOptions.None, () => { });

    // The texture is a 16 by 16 grid. For example, a 256-pixel-wide texture gives 16-pixel cells.
    var glyphWidth = fontTexture.GetWidth() / 16f;
    var glyphHeight = fontTexture.GetHeight() / 16f;

    var font = new FontAtlas();
    font.AtlasSize = fontTexture.Size;
    font.Pages = new Texture[1];
    font.Pages[0] = fontTexture;

    font.Size = glyphHeight;
    font.Ascent = 0f;
    font.Descent = glyphHeight;
    font.LineGap = 0f;
    var charRange = new IntPair(0, 255);
    font.CharRanges = new List<IntPair>() { charRange };

    font.Glyphs = new List<FontGlyphInfo>();
    // Glyph i sits at column i % 16 and row i / 16, counted from the top. With 16-pixel cells on a
    // 256-pixel texture, i = 65 gives X 16 and Y 192. The negative Height extends the glyph
    // downward from Y.
    for (int i = charRange.Width; i <= charRange.Height; ++i)
    {
      font.Glyphs.Add(new FontGlyphInfo()
      {
        TextureIndex = 0,
        X = i % 16 * glyphWidth,
        Y = fontTexture.GetHeight() - i / 16 * glyphHeight,
        Width = glyphWidth,
        Height = -glyphHeight,
        OffsetX = 0f,
        OffsetY = 0f,
        AdvanceX = glyphWidth
      });
    }

    return font;
  }

  /// <summary>
  /// Loads a font from a texture holding a grid of 32 by 6 characters.
  /// </summary>
  /// <param name="fileName">The file path.</param>
  /// <param name="padding">The extra horizontal space after each glyph.</param>
  /// <param name="lineSpacing">The extra space added to the font's descent.</param>
  public static FontAtlas LoadGridFont(string fileName, int padding, int lineSpacing)
  {
    var fontPixels = TextureLoader.LoadPixels(string.Format("Objects/{0}", fileName));

    // row holds each cell's width and column each cell's height, from a grid of 32 by 6 cells.
    var row =
      fontPixels.GetWidth() / 32;
    var column =
      fontPixels.GetHeight() / 6;

    var glyphSizes = new List<Bounds2>();
    for (int i = 0; i < 32 * 6; ++i)
    {
      var glyphSize = Bounds2.Undefined;

      // Y is counted from the bottom of the image. For example, with 8 by 16 cells in a
      // 96-pixel-high image, i = 33 spans X 8 to 16 and Y 64 to 80.
      var minX = (i % 32) * row;
      var maxX = ((i % 32) * row) + row;
      var minY = fontPixels.GetHeight() - (i / 32) * column - column;
      var maxY = fontPixels.GetHeight() - (i / 32) * column;

      for (int x = minX; x < maxX; ++x)
      {
        for (int y = minY; y < maxY; ++y)
        {
          var brightness = fontPixels.GetPixel(x, y).R;
          // Only pixels brighter than 128 count toward a glyph's bounds.
          if (brightness > 128)
            glyphSize = glyphSize.UnionedWith(x, y);
        }
      }

      glyphSizes.Add(glyphSize);
    }

    var fontTexture = Presenter.LoadTexture(fileName, ColorChannels.R);
    TextureLoader.Upload(fontTexture, LoadOptions.None, () => { });

    // The tallest glyph sets the line height.
    var lineHeight = glyphSizes.Max(bounds => bounds.Height);

    var font = new FontAtlas();
    font.AtlasSize = fontTexture.Size;
    font.Pages = new[] { fontTexture };

    font.Size = lineHeight;
    font.Ascent = 0;
    font.Descent = lineHeight + lineSpacing;
    font.LineGap = 0;
    font.CharRanges = new List<IntPair>()
    {
      new IntPair(33, 126),
      new IntPair(163, 163),
      new IntPair(8364, 8364),
      new IntPair(1040, 1103),
      new IntPair(8320, 8329),
      new IntPair(8594, 8594),
    };

    font.Glyphs = new List<FontGlyphInfo>();
    for (int i = 0; i < 32 * 6; ++i)
    {
      var offsetY = 0f;
      // For example, with lineHeight 12, a glyph of height 5 in the centred group gets an offset
      // of 3, and one in the last group gets 7.
      if (i >= 160 && i <= 169)
        offsetY = -padding;
      else if (i == 94)
        offsetY = -1;
      else if (i == 3 || i == 7 || i == 8)
        offsetY = -1;
      else if (i == 25)
        offsetY = 1;
      else if (i == 9 || i == 10 || i == 12 || i == 28 || i == 87)
        offsetY = (int)((lineHeight - glyphSizes[i].Height) / 2.0f);
      else if (i == 1 || i == 6)
        offsetY = (int)(lineHeight - glyphSizes[i].Height);

      // For example, a bounds width of 5 with padding 1 gives Width 6 and AdvanceX 7.
      font.Glyphs.Add(new FontGlyphInfo()
      {
        TextureIndex = 0,
        X = glyphSizes[i].Min.X,
        Y = glyphSizes[i].Min.Y,
        Width = glyphSizes[i].Width + 1,
        Height = glyphSizes[i].Height + 1,
        OffsetX = 0,
        OffsetY = offsetY,
        AdvanceX = glyphSizes[i].Width + 1 + padding
      });
    }

    return font;
  }
}
