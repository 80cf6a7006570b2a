/*
 * Groups a font's regular, bold and italic atlases with its line spacing, an optional fallback and
 * an optional kerning table. The constructor scans the printable ASCII glyphs of the regular atlas
 * to find how far glyph offsets go negative on each axis (Origin) and the largest reach once
 * shifted by that amount (Extent).
 */
using System.Collections.Generic;
using System.Linq;
using System;

public sealed class FontMetrics {
    public readonly FontMetrics Fallback;
    public readonly float Spacing;
    public readonly Dictionary<KerningPair, float> KerningTable;
    public readonly Vector2 Origin;
    public readonly Vector2 Extent;
    public readonly Dictionary<FontVariant, FontAtlas> FontsByVariant = new Dictionary<FontVariant, FontAtlas>();

    /// <summary>
    /// Uses one atlas for all three variants, with no fallback and no kerning.
    /// </summary>
    public FontMetrics(FontAtlas regular, float lineHeight) : this(regular, regular, regular, lineHeight, null, null) {
    }

    public FontMetrics(FontAtlas regular, FontAtlas bold, FontAtlas italic, float lineHeight, FontMetrics fallbackFont = null, Dictionary<KerningPair, float> kerning = null) {
        FontsByVariant[FontVariant.Regular] = regular;
        FontsByVariant[FontVariant.Bold] = bold;
        FontsByVariant[FontVariant.Italic] = italic;
        this.Fallback = fallbackFont;
        this.Spacing = lineHeight;
        this.KerningTable = kerning;
        Origin.X = float.MinValue;
        Origin.Y = float.MinValue;
        float maxX = float.MinValue;
        float maxY = float.MinValue;
        for (char c = ' '; c < '\u007f'; c++) {
            FontGlyphInfo fgi = regular.GetGlyph(c);
            // Origin keeps the most negative offset, negated, so adding it makes every offset
            // non-negative; e.g. offsets -2 and 3 give Origin.X 2.
            Origin.X = Math.Max(Origin.X, -fgi.OffsetX);
            Origin.Y = Math.Max(Origin.Y, -fgi.OffsetY);
            maxX = Math.Max(maxX, fgi.OffsetX + fgi.Width);
            maxY = Math.Max(maxY, fgi.OffsetY + fgi.Height);
        }
        Extent = Origin + new Vector2(maxX, maxY);
    }

    public static List<Zone> GetZones() {
        return GameLogic.Instance.FontAtlases;
    }
}
