/// <summary>
/// Immutable pair of ints, set only through the constructor.
/// </summary>
public struct IntPair {
    public readonly int Width;
    public readonly int Height;
    public IntPair(int x, int y) {
        this.Width = x;
        this.Height = y;
    }
}
