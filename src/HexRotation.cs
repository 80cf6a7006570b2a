using System;

/// <summary>
/// A rotation by whole sixths of a turn; positive turns go clockwise. The turn count is kept as
/// given, so -1 and 5 read back differently but point the same way.
/// </summary>
public struct HexRotation
{
	private readonly int turns;

	public static readonly HexRotation R0 = new HexRotation(0);

	public static readonly HexRotation R60 = new HexRotation(1);

	public static readonly HexRotation R120 = new HexRotation(2);

	public static readonly HexRotation R180 = new HexRotation(3);

	public static readonly HexRotation R240 = new HexRotation(4);

	public static readonly HexRotation R300 = new HexRotation(5);

	public HexRotation(int turns)
	{
		this.turns = turns;
	}

	public int GetNumberOfTurns()
	{
		return turns;
	}

	public HexRotation Opposite()
	{
		return new HexRotation(turns + 3);
	}

	public HexRotation Negative()
	{
		return new HexRotation(-turns);
	}

	/// <summary>
	/// The neighbour offset this rotation points to.
	/// </summary>
	public Hex AsOffset()
	{
		return Hex.AdjacentOffsets[Utility.Mod(turns, 6)];
	}

	/// <summary>
	/// The rotation that points to a neighbour offset; any other offset is refused.
	/// </summary>
	public static HexRotation FromOffset(Hex offset)
	{
		int index = Array.IndexOf(Hex.AdjacentOffsets, offset);
		if (index < 0)
		{
			throw new DebugAbortException("Not a neighbour offset: " + offset);
		}
		return new HexRotation(index);
	}

	/// <summary>
	/// The angle from 0 up to, not including, 2 pi, in the direction Vector2.Rotated turns.
	/// </summary>
	public float ToRadians()
	{
		return Utility.Mod(turns, 6) * (float)Math.PI / 3f;
	}
}
