/*
 * Plain data for exported animations and fonts: a frame is an array of bitmaps, each naming a
 * texture by index with a colour and a transform matrix, and a glyph record gives a character's
 * rectangle, offsets and advance.
 */
using Foundation;
using _ = Foundation._;

public enum Language : int
{
    Pseudo = 0,
    English = 1,
    German = 2,
    French = 3,
    Russian = 4,
    Chinese = 5,
    Japanese = 6,
}
public struct FlashExportBitmap
{
    public ushort TextureIndex;
    public Color Color;
    public Matrix4 Transform;
}
public struct FlashExportFrame
{
    public FlashExportBitmap[] Bitmaps;
}
public struct FontGlyphInfo
{
    public int TextureIndex;
    public float X;
    public float Y;
    public float Width;
    public float Height;
    public float OffsetX;
    public float OffsetY;
    public float AdvanceX;
}
