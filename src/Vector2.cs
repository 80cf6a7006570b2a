/*
 * A plain value type for 2D points and offsets. It offers component-wise arithmetic, length and
 * distance, rounding, flooring to integer indices, rotation, and lifting into a Vector3 at depth
 * zero or a chosen depth. Equality compares the exact float components with no tolerance.
 */
using System;

/// <summary>
/// A 2D vector of floats. Y grows upward, as everywhere on the canvas.
/// </summary>
public struct Vector2 : IEquatable<Vector2>
{
	public float X;

	public float Y;

	public static readonly Vector2 Zero = new Vector2(0f, 0f);

	public Vector2(float x, float y)
	{
		X = x;
		Y = y;
	}

	public float Length()
	{
		// The Euclidean length: for (3, 4) this is sqrt(9 + 16), which is 5.
		return (float)Math.Sqrt(X * X + Y * Y);
	}

	public static float Distance(Vector2 a, Vector2 b)
	{
		return (a - b).Length();
	}

	public Vector2 Rounded()
	{
		// Math.Round with no mode rounds halves to the even neighbour, so 2.5 becomes 2 and 3.5
		// becomes 4.
		return new Vector2((float)Math.Round(X), (float)Math.Round(Y));
	}

	public Index2 FlooredToInt()
	{
		// Floor, rather than a bare cast, sends negatives downward: -0.5 becomes -1 here, where
		// (int) alone would give 0.
		return new Index2((int)Math.Floor(X), (int)Math.Floor(Y));
	}

	public Vector2 Translated(float x, float y)
	{
		return new Vector2(X + x, Y + y);
	}

	/// <summary>
	/// Rotates counterclockwise by the angle in radians.
	/// </summary>
	public Vector2 Rotated(float radians)
	{
		float cos = (float)Math.Cos(radians);
		float sin = (float)Math.Sin(radians);
		// The standard rotation matrix: (1, 0) turned by pi/2 gives about (0, 1), which is
		// counterclockwise with Y up.
		return new Vector2(X * cos - Y * sin, X * sin + Y * cos);
	}

	public Vector3 ToVector3()
	{
		return new Vector3(X, Y, 0f);
	}

	public Vector3 ToVector3(float z)
	{
		return new Vector3(X, Y, z);
	}

	public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.X + b.X, a.Y + b.Y);
	public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.X - b.X, a.Y - b.Y);
	public static Vector2 operator -(Vector2 a) => new Vector2(-a.X, -a.Y);
	/// <summary>
	/// This multiplies each axis separately rather than taking a dot product, and is what lets
	/// Utility.Lerp take a separate factor per axis.
	/// </summary>
	public static Vector2 operator *(Vector2 a, Vector2 b) => new Vector2(a.X * b.X, a.Y * b.Y);
	public static Vector2 operator *(Vector2 a, float b) => new Vector2(a.X * b, a.Y * b);
	public static Vector2 operator *(float a, Vector2 b) => new Vector2(a * b.X, a * b.Y);
	public static Vector2 operator /(Vector2 a, float b) => new Vector2(a.X / b, a.Y / b);
	public static bool operator ==(Vector2 a, Vector2 b) => a.X == b.X && a.Y == b.Y;
	public static bool operator !=(Vector2 a, Vector2 b) => !(a == b);

	public bool Equals(Vector2 other) => this == other;
	public override bool Equals(object obj) => obj is Vector2 other && this == other;
	public override int GetHashCode() => HashCode.Combine(X, Y);
	public override string ToString() => "(" + X + ", " + Y + ")";
}
