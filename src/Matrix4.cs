/*
 * Builds 4x4 transforms as plain value types. Factory methods make scales, plane translations, Z
 * rotations and an orthographic mapping, which callers chain with * and apply to points through
 * Transform. Transform treats every point as having w = 1, so these matrices stay affine.
 */
using System;

/// <summary>
/// A 4x4 matrix, stored row by row, that transforms column vectors: Transform(v) is M * v, so in a
/// product the right-hand matrix applies first.
/// </summary>
public struct Matrix4 : IEquatable<Matrix4>
{
	/// <summary>
	/// Each row gives one output coordinate; M14, M24 and M34 form the translation column that
	/// Transform adds unscaled.
	/// </summary>
	public float M11, M12, M13, M14;
	public float M21, M22, M23, M24;
	public float M31, M32, M33, M34;
	public float M41, M42, M43, M44;

	public Matrix4(float m11, float m12, float m13, float m14, float m21, float m22, float m23, float m24, float m31, float m32, float m33, float m34, float m41, float m42, float m43, float m44)
	{
		M11 = m11; M12 = m12; M13 = m13; M14 = m14;
		M21 = m21; M22 = m22; M23 = m23; M24 = m24;
		M31 = m31; M32 = m32; M33 = m33; M34 = m34;
		M41 = m41; M42 = m42; M43 = m43; M44 = m44;
	}

	/// <summary>
	/// Scaling by one on every axis leaves 1 on the diagonal and 0 everywhere else, which is the
	/// identity.
	/// </summary>
	public static Matrix4 Identity()
	{
		return Scale(new Vector3(1f, 1f, 1f));
	}

	public static Matrix4 Scale(Vector3 scale)
	{
		return new Matrix4(scale.X, 0, 0, 0, 0, scale.Y, 0, 0, 0, 0, scale.Z, 0, 0, 0, 0, 1);
	}

	/// <summary>
	/// A translation in the plane.
	/// </summary>
	public static Matrix4 Translate(Vector2 offset)
	{
		// Z is left alone; offset (10, 5) sends (2, 3, 0) to (12, 8, 0).
		return new Matrix4(1, 0, 0, offset.X, 0, 1, 0, offset.Y, 0, 0, 1, 0, 0, 0, 0, 1);
	}

	/// <summary>
	/// A counterclockwise rotation about the Z axis, in radians.
	/// </summary>
	public static Matrix4 RotateMatrix(float radians)
	{
		float cos = (float)Math.Cos(radians);
		float sin = (float)Math.Sin(radians);
		// For radians = π/2, cos is near 0 and sin is 1, so (1, 0) maps to about (0, 1); float
		// rounding keeps cos from being exactly 0.
		return new Matrix4(cos, -sin, 0, 0, sin, cos, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1);
	}

	/// <summary>
	/// Maps 0..size onto -1..1 on both axes; flip turns the Y axis over.
	/// </summary>
	public static Matrix4 Orthographic(Vector2 size, bool flip)
	{
		float y = flip ? -1f : 1f;
		// With size (960, 540) and flip set, y' = -2y/540 + 1, so y 0 maps to 1 and y 540 to -1; x
		// always runs from -1 at 0 to 1 at 960.
		return new Matrix4(2f / size.X, 0, 0, -1f, 0, y * 2f / size.Y, 0, -y, 0, 0, 1, 0, 0, 0, 0, 1);
	}

	public Vector3 Transform(Vector3 v)
	{
		// The fourth row is never read, so there is no divide by w.
		return new Vector3(M11 * v.X + M12 * v.Y + M13 * v.Z + M14, M21 * v.X + M22 * v.Y + M23 * v.Z + M24, M31 * v.X + M32 * v.Y + M33 * v.Z + M34);
	}

	public static Matrix4 operator *(Matrix4 a, Matrix4 b)
	{
		// Entry (i, j) is row i of a dotted with column j of b, so Translate(t) * RotateMatrix(r)
		// turns a point first and then moves it.
		return new Matrix4(
			a.M11 * b.M11 + a.M12 * b.M21 + a.M13 * b.M31 + a.M14 * b.M41, a.M11 * b.M12 + a.M12 * b.M22 + a.M13 * b.M32 + a.M14 * b.M42, a.M11 * b.M13 + a.M12 * b.M23 + a.M13 * b.M33 + a.M14 * b.M43, a.M11 * b.M14 + a.M12 * b.M24 + a.M13 * b.M34 + a.M14 * b.M44,
			a.M21 * b.M11 + a.M22 * b.M21 + a.M23 * b.M31 + a.M24 * b.M41, a.M21 * b.M12 + a.M22 * b.M22 + a.M23 * b.M32 + a.M24 * b.M42, a.M21 * b.M13 + a.M22 * b.M23 + a.M23 * b.M33 + a.M24 * b.M43, a.M21 * b.M14 + a.M22 * b.M24 + a.M23 * b.M34 + a.M24 * b.M44,
			a.M31 * b.M11 + a.M32 * b.M21 + a.M33 * b.M31 + a.M34 * b.M41, a.M31 * b.M12 + a.M32 * b.M22 + a.M33 * b.M32 + a.M34 * b.M42, a.M31 * b.M13 + a.M32 * b.M23 + a.M33 * b.M33 + a.M34 * b.M43, a.M31 * b.M14 + a.M32 * b.M24 + a.M33 * b.M34 + a.M34 * b.M44,
			a.M41 * b.M11 + a.M42 * b.M21 + a.M43 * b.M31 + a.M44 * b.M41, a.M41 * b.M12 + a.M42 * b.M22 + a.M43 * b.M32 + a.M44 * b.M42, a.M41 * b.M13 + a.M42 * b.M23 + a.M43 * b.M33 + a.M44 * b.M43, a.M41 * b.M14 + a.M42 * b.M24 + a.M43 * b.M34 + a.M44 * b.M44);
	}

	public static bool operator ==(Matrix4 a, Matrix4 b)
	{
		return a.M11 == b.M11 && a.M12 == b.M12 && a.M13 == b.M13 && a.M14 == b.M14
			&& a.M21 == b.M21 && a.M22 == b.M22 && a.M23 == b.M23 && a.M24 == b.M24
			&& a.M31 == b.M31 && a.M32 == b.M32 && a.M33 == b.M33 && a.M34 == b.M34
			&& a.M41 == b.M41 && a.M42 == b.M42 && a.M43 == b.M43 && a.M44 == b.M44;
	}

	public static bool operator !=(Matrix4 a, Matrix4 b) => !(a == b);

	public bool Equals(Matrix4 other) => this == other;
	public override bool Equals(object obj) => obj is Matrix4 other && this == other;
	/// <summary>
	/// Only seven of the sixteen entries feed the hash; matrices equal under == agree on those
	/// seven, so they still hash alike.
	/// </summary>
	public override int GetHashCode() => HashCode.Combine(M11, M12, M14, M21, M22, M24, M33);
}
