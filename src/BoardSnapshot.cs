/*
 * Holds a board's hex cells with a scale and offset stored alongside them.
 */
using Ionic.Zlib;

public sealed class BoardSnapshot {
    public float Scale;
    public Vector2 Offset;
    public Hex[] Cells;
}
