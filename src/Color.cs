/*
 * Colours are kept as float channels, and PackedColor turns them into the bytes that vertices
 * carry by clamping and rounding each channel. Gray and FromHex build opaque colours, while
 * WithAlpha, premultiplying and multiplication each return a new value and leave the original
 * unchanged.
 */
using System;

/// <summary>
/// A colour with float channels from 0 to 1.
/// </summary>
public struct Color : IEquatable<Color>
{
	public float R;

	public float G;

	public float B;

	public float A;

	public Color(float r, float g, float b, float a)
	{
		R = r;
		G = g;
		B = b;
		A = a;
	}

	public static readonly Color White = new Color(1f, 1f, 1f, 1f);

	public static readonly Color Black = new Color(0f, 0f, 0f, 1f);

	public static readonly Color Red = new Color(1f, 0f, 0f, 1f);

	public static readonly Color Blue = new Color(0f, 0f, 1f, 1f);

	public static readonly Color LightGray = Gray(211);

	public static readonly Color Transparent = new Color(0f, 0f, 0f, 0f);

	/// <summary>
	/// An opaque grey of the given level, 0 to 255.
	/// </summary>
	public static Color Gray(int level)
	{
		return new Color(level / 255f, level / 255f, level / 255f, 1f);
	}

	/// <summary>
	/// An opaque colour from 0xRRGGBB.
	/// </summary>
	public static Color FromHex(int rgb)
	{
		// For example, 0x3366CC gives 51/255, 102/255 and 204/255, which is R 0.2, G 0.4 and B
		// 0.8.
		return new Color(((rgb >> 16) & 0xFF) / 255f, ((rgb >> 8) & 0xFF) / 255f, (rgb & 0xFF) / 255f, 1f);
	}

	public Color WithAlpha(float alpha)
	{
		return new Color(R, G, B, alpha);
	}

	public Color WithPremultipliedAlpha()
	{
		// White at A 0.5 becomes (0.5, 0.5, 0.5, 0.5).
		return new Color(R * A, G * A, B * A, A);
	}

	public PackedColor Packed()
	{
		return new PackedColor(R, G, B, A);
	}

	/// <summary>
	/// Channels are multiplied one by one, so multiplying by White leaves the other colour
	/// unchanged.
	/// </summary>
	public static Color operator *(Color a, Color b) => new Color(a.R * b.R, a.G * b.G, a.B * b.B, a.A * b.A);
	/// <summary>
	/// Float values are compared exactly, with no tolerance.
	/// </summary>
	public static bool operator ==(Color a, Color b) => a.R == b.R && a.G == b.G && a.B == b.B && a.A == b.A;
	public static bool operator !=(Color a, Color b) => !(a == b);

	public bool Equals(Color other) => this == other;
	public override bool Equals(object obj) => obj is Color other && this == other;
	public override int GetHashCode() => HashCode.Combine(R, G, B, A);
}

/// <summary>
/// A colour as four bytes, red first, the way vertices carry it.
/// </summary>
public struct PackedColor
{
	public byte R;

	public byte G;

	public byte B;

	public byte A;

	public PackedColor(float r, float g, float b, float a)
	{
		R = ToByte(r);
		G = ToByte(g);
		B = ToByte(b);
		A = ToByte(a);
	}

	private static byte ToByte(float value)
	{
		// Out-of-range values are clamped first, so 1.2 gives 255 and -0.1 gives 0. Math.Round
		// rounds halves to even, so 0.5 gives 127.5 and then 128.
		return (byte)Math.Round(Math.Clamp(value, 0f, 1f) * 255f);
	}
}
