/*
 * Maps character codes to glyph metrics for a font whose glyphs sit in one list, range after
 * range. CharRanges holds inclusive code ranges, with Width as the low end and Height as the high
 * end. TryGetGlyph walks the ranges in order and adds up their lengths to find a glyph's index in
 * Glyphs. SanitizeText swaps any character outside every range for '?'. The static helpers return
 * two preset range lists.
 */
using System.Collections.Generic;
using System.Text;

public sealed class FontAtlas {
    public float Size;
    public float Ascent;
    public float Descent;
    public float LineGap;
    public List<IntPair> CharRanges;
    public List<FontGlyphInfo> Glyphs;
    public Vector2 AtlasSize;
    public Texture[] Pages;
    private static FontGlyphInfo EmptyGlyph = new FontGlyphInfo() {
        AdvanceX = 0f,
        Height = 0f,
        OffsetX = 0f,
        OffsetY = 0f,
        TextureIndex = 0,
        Width = 0f,
        X = 0f,
        Y = 0f
    };

    public string SanitizeText(string a) {
        StringBuilder b = new StringBuilder();
        foreach (char c in a) {
            // Newlines pass through even when no range covers them.
            if (c == '\n') {
                b.Append(c);
            } else {
                char c2 = '?';
                foreach (IntPair current in CharRanges) {
                    if (c >= current.Width && c <= current.Height) {
                        c2 = c;
                        break;
                    }
                }
                b.Append(c2);
            }
        }
        return b.ToString();
    }

    public bool TryGetGlyph(int a, out FontGlyphInfo b) {
        // Code 9679 returns a zero-sized glyph before any range lookup, so it succeeds even when
        // no range covers it.
        if (a == 9679) {
            b = EmptyGlyph;
            return true;
        }
        int num = 0;
        for (int i = 0; i < CharRanges.Count; i++) {
            IntPair range = CharRanges[i];
            if (a >= range.Width && a <= range.Height) {
                // With the default ranges, code 300 skips 32..255 (224 glyphs), so num2 = 224 +
                // (300 - 256) = 268.
                int num2 = num + (a - range.Width);
                if (num2 >= Glyphs.Count) {
                    throw new DebugAbortException(StringTable.dab(-320504817));
                }
                b = Glyphs[num2];
                return true;
            }
            num += range.Height - range.Width + 1;
        }
        // An unmatched code still yields the first glyph, and GetGlyph ignores the false result.
        b = Glyphs[0];
        return false;
    }

    public FontGlyphInfo GetGlyph(int a) {
        FontGlyphInfo result;
        TryGetGlyph(a, out result);
        return result;
    }

    public static List<IntPair> DefaultCharRanges() {
        return new List<IntPair>
        {
            new IntPair(32, 255),
            new IntPair(256, 591),
            new IntPair(1024, 1279),
            new IntPair(8192, 8303),
            new IntPair(8448, 8527)
        };
    }

    public static List<IntPair> ExtendedCharRanges() {
        return new List<IntPair>
        {
            new IntPair(32, 255),
            new IntPair(256, 591),
            new IntPair(880, 1023),
            new IntPair(1024, 1279),
            new IntPair(8192, 8303),
            new IntPair(8448, 8527),
            new IntPair(8704, 8959),
            new IntPair(12352, 12543),
            new IntPair(19968, 40959),
            new IntPair(12288, 12336),
            new IntPair(65280, 65520)
        };
    }
}
