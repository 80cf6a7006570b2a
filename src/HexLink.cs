/// <summary>
/// Pairs a From Hex and a To Hex with an ar Owner and a float Cost.
/// </summary>
public sealed class HexLink
{
	public ar Owner;

	public Hex From;

	public Hex To;

	public float Cost;
}
