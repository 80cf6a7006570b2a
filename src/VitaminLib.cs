/*
 * Declares a TryParse-shaped parser delegate and a named, scaled Zone owned by a FontAtlas.
 */
using Foundation;
using _ = Foundation._;

public delegate bool TryParser<T>(string text, out T result);
public struct Zone
{
    public string Name;
    public float Scale;
    public bool IsVisible;
    public FontAtlas Owner;
}
