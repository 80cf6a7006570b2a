using System;

/// <summary>
/// An axis-aligned rectangle from Min to Max. Y grows upward, so the top edge is Max.Y.
/// </summary>
public struct Bounds2
{
	public Vector2 Min;

	public Vector2 Max;

	public static readonly Bounds2 Empty = WithSize(0f, 0f, 0f, 0f);

	/// <summary>
	/// Holds no point at all: the union with anything gives that thing back.
	/// </summary>
	public static readonly Bounds2 Undefined = new Bounds2 { Min = new Vector2(float.MaxValue, float.MaxValue), Max = new Vector2(float.MinValue, float.MinValue) };

	/// <summary>
	/// The rectangle between two opposite corners, in either order.
	/// </summary>
	public static Bounds2 WithCorners(Vector2 a, Vector2 b)
	{
		return new Bounds2 { Min = new Vector2(Math.Min(a.X, b.X), Math.Min(a.Y, b.Y)), Max = new Vector2(Math.Max(a.X, b.X), Math.Max(a.Y, b.Y)) };
	}

	public static Bounds2 WithSize(Vector2 position, Vector2 size)
	{
		return WithCorners(position, position + size);
	}

	public static Bounds2 WithSize(float x, float y, float width, float height)
	{
		return WithSize(new Vector2(x, y), new Vector2(width, height));
	}

	public float Width => Max.X - Min.X;

	public float Height => Max.Y - Min.Y;

	public Vector2 Size => Max - Min;

	public Vector2 Center => (Min + Max) / 2f;

	public float Left => Min.X;

	public float Bottom => Min.Y;

	public Vector2 TopLeft => new Vector2(Min.X, Max.Y);

	public Vector2 TopRight => Max;

	public Vector2 BottomRight => new Vector2(Max.X, Min.Y);

	public Vector2 GetEdgePosition(BoundsEdge edge)
	{
		switch (edge)
		{
			case BoundsEdge.TopRight:
				return TopRight;
			default:
				throw new UnknownCaseException();
		}
	}

	public bool Contains(Vector2 point)
	{
		return point.X >= Min.X && point.X < Max.X && point.Y >= Min.Y && point.Y < Max.Y;
	}

	public bool Overlaps(Bounds2 other)
	{
		return Min.X < other.Max.X && other.Min.X < Max.X && Min.Y < other.Max.Y && other.Min.Y < Max.Y;
	}

	public Bounds2 Translated(Vector2 offset)
	{
		return WithCorners(Min + offset, Max + offset);
	}

	/// <summary>
	/// Grows every side: x on the left and right, y at the bottom and top.
	/// </summary>
	public Bounds2 Expanded(float x, float y)
	{
		return Expanded(x, x, y, y);
	}

	public Bounds2 Expanded(float left, float right, float bottom, float top)
	{
		return WithCorners(new Vector2(Min.X - left, Min.Y - bottom), new Vector2(Max.X + right, Max.Y + top));
	}

	public Bounds2 UnionedWith(Bounds2 other)
	{
		return WithCorners(new Vector2(Math.Min(Min.X, other.Min.X), Math.Min(Min.Y, other.Min.Y)), new Vector2(Math.Max(Max.X, other.Max.X), Math.Max(Max.Y, other.Max.Y)));
	}

	public Bounds2 UnionedWith(float x, float y)
	{
		return UnionedWith(WithCorners(new Vector2(x, y), new Vector2(x, y)));
	}
}

/// <summary>
/// A point on a rectangle's edge.
/// </summary>
public enum BoundsEdge
{
	TopRight,
}
