/// <summary>
/// Represents a discrete integer rectangle. This means that the right separating plane is <c>right</c>, not <c>right + 1</c>.
/// All methods in this class will treat the rectangle the same way.
/// </summary>
public struct IntRect
{
	public int MinY;

	public int MinX;

	public int MaxY;

	public int MaxX;

	public int Width()
	{
		return MaxX - MinX;
	}

	public int Height()
	{
		return MaxY - MinY;
	}

	/// <summary>
	/// True when either side is 0. Reversed bounds give negative sizes and do not count as empty.
	/// </summary>
	public bool IsEmpty()
	{
		return Width() == 0 || Height() == 0;
	}

	/// <summary>
	/// Arguments run minX, maxX, minY, maxY, which differs from the field order.
	/// </summary>
	public static IntRect Create(int minX, int maxX, int minY, int maxY)
	{
		IntRect rect;
		rect = new IntRect();
		rect.MinX = minX;
		rect.MaxX = maxX;
		rect.MinY = minY;
		rect.MaxY = maxY;
		return rect;
	}

	public override string ToString()
	{
		return string.Format(StringTable.dab(-320494694), MinX, MaxX, MinY, MaxY);
	}
}
