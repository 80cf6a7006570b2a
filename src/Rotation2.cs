/// <summary>
/// A rotation by whole quarter turns, counterclockwise.
/// </summary>
public struct Rotation2
{
	private int turns;

	public int GetNumberOfTurns()
	{
		return turns;
	}
}

public enum QuarterTurn : int
{
	Rotate0 = 0,
	Rotate90 = 1,
	Rotate180 = 2,
	Rotate270 = 3,
}

[System.Flags]
public enum FlipMode : int
{
	None = 0,
	Horizontal = 1,
	Vertical = 2,
}
