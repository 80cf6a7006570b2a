using System;
using System.Collections.Generic;

/// <summary>
/// A cell of the hex board in axial coordinates. With Y up, Q runs to the right and R up and to
/// the right.
/// </summary>
public struct Hex : IEquatable<Hex>
{
	public int Q;

	public int R;

	public static readonly Hex Zero = new Hex(0, 0);

	/// <summary>
	/// The six neighbours in clockwise order, starting on the right; HexRotation(i).AsOffset() is
	/// entry i.
	/// </summary>
	public static readonly Hex[] AdjacentOffsets = new Hex[] { new Hex(1, 0), new Hex(1, -1), new Hex(0, -1), new Hex(-1, 0), new Hex(-1, 1), new Hex(0, 1) };

	public Hex(int q, int r)
	{
		Q = q;
		R = r;
	}

	public static int Distance(Hex a, Hex b)
	{
		Hex d = a - b;
		return (Math.Abs(d.Q) + Math.Abs(d.R) + Math.Abs(d.Q + d.R)) / 2;
	}

	/// <summary>
	/// Every hex at exactly radius steps from center, going clockwise from the one on the right.
	/// </summary>
	public static IEnumerable<Hex> EnumerateRing(Hex center, int radius)
	{
		if (radius == 0)
		{
			yield return center;
			yield break;
		}
		Hex hex = center + radius * AdjacentOffsets[0];
		for (int side = 0; side < 6; side++)
		{
			for (int step = 0; step < radius; step++)
			{
				yield return hex;
				hex += AdjacentOffsets[(side + 2) % 6];
			}
		}
	}

	public Hex Rotated(HexRotation rotation)
	{
		Hex hex = this;
		for (int i = Utility.Mod(rotation.GetNumberOfTurns(), 6); i > 0; i--)
		{
			// One clockwise sixth of a turn: (1, 0) goes to (1, -1) and (0, 1) to (1, 0).
			hex = new Hex(hex.Q + hex.R, -hex.Q);
		}
		return hex;
	}

	public Hex RotatedAround(Hex pivot, HexRotation rotation)
	{
		return (this - pivot).Rotated(rotation) + pivot;
	}

	public HexSet ToHexSet()
	{
		HexSet set = new HexSet();
		set.AddRange(new Hex[] { this });
		return set;
	}

	public static Hex operator +(Hex a, Hex b) => new Hex(a.Q + b.Q, a.R + b.R);
	public static Hex operator -(Hex a, Hex b) => new Hex(a.Q - b.Q, a.R - b.R);
	public static Hex operator -(Hex a) => new Hex(-a.Q, -a.R);
	public static Hex operator *(int a, Hex b) => new Hex(a * b.Q, a * b.R);
	public static bool operator ==(Hex a, Hex b) => a.Q == b.Q && a.R == b.R;
	public static bool operator !=(Hex a, Hex b) => !(a == b);

	public bool Equals(Hex other) => this == other;
	public override bool Equals(object obj) => obj is Hex other && this == other;
	public override int GetHashCode() => HashCode.Combine(Q, R);
	public override string ToString() => "(" + Q + ", " + R + ")";
}
