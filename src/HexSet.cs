using System.Collections;
using System.Collections.Generic;

/// <summary>
/// A mutable set of hexes.
/// </summary>
public sealed class HexSet : IHexCollection
{
	private readonly HashSet<Hex> hexes = new HashSet<Hex>();

	public int GetCount()
	{
		return hexes.Count;
	}

	public bool Contains(Hex hex)
	{
		return hexes.Contains(hex);
	}

	/// <summary>
	/// True when the two sets share at least one hex.
	/// </summary>
	public bool Overlaps(HexSet other)
	{
		return hexes.Overlaps(other.hexes);
	}

	public void Clear()
	{
		hexes.Clear();
	}

	/// <summary>
	/// Adds every hex given.
	/// </summary>
	public void AddRange(IEnumerable<Hex> added)
	{
		hexes.UnionWith(added);
	}

	public IEnumerator<Hex> GetEnumerator()
	{
		return hexes.GetEnumerator();
	}

	IEnumerator IEnumerable.GetEnumerator()
	{
		return GetEnumerator();
	}
}
