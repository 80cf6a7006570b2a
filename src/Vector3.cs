/*
 * A 3D float vector with exact component-wise equality, a cross product, and an XY view that drops
 * Z.
 */
using System;

public struct Vector3 : IEquatable<Vector3>
{
	public float X;

	public float Y;

	public float Z;

	public static readonly Vector3 Zero = new Vector3(0f, 0f, 0f);

	public Vector3(float x, float y, float z)
	{
		X = x;
		Y = y;
		Z = z;
	}

	public Vector2 XY => new Vector2(X, Y);

	public static Vector3 Cross(Vector3 a, Vector3 b)
	{
		// A right-handed cross product: (1, 0, 0) × (0, 1, 0) gives (0, 0, 1).
		return new Vector3(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);
	}

	public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
	public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
	public static Vector3 operator *(Vector3 a, float b) => new Vector3(a.X * b, a.Y * b, a.Z * b);
	public static bool operator ==(Vector3 a, Vector3 b) => a.X == b.X && a.Y == b.Y && a.Z == b.Z;
	public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);

	public bool Equals(Vector3 other) => this == other;
	public override bool Equals(object obj) => obj is Vector3 other && this == other;
	public override int GetHashCode() => HashCode.Combine(X, Y, Z);
}
