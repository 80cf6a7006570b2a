using System.Collections.Generic;

/// <summary>
/// A solution's file name without its extension: the puzzle's prefix and a serial number, joined
/// by StringTable.solutionFileFormat. A name without a number parses as a prefix alone.
/// </summary>
public sealed class SolutionNameOnDisk
{
	public readonly string Prefix;

	public readonly Maybe<int> SerialNumber;

	public SolutionNameOnDisk(string prefix, Maybe<int> serialNumber)
	{
		Prefix = prefix;
		SerialNumber = serialNumber;
	}

	public static SolutionNameOnDisk Parse(string name)
	{
		int split = name.LastIndexOf(StringTable.solutionFileFormat);
		int serial;
		if (split > 0 && int.TryParse(name.Substring(split + StringTable.solutionFileFormat.Length), out serial))
		{
			return new SolutionNameOnDisk(name.Substring(0, split), serial);
		}
		return new SolutionNameOnDisk(name, MaybeHelper.None);
	}

	public override string ToString()
	{
		return SerialNumber.HasValue() ? Prefix + StringTable.solutionFileFormat + SerialNumber.Value() : Prefix;
	}
}

/// <summary>
/// The last states put in, oldest first, up to a capacity; the oldest is dropped to make room.
/// </summary>
public sealed class SnapshotHistory<T>
{
	private readonly int capacity;

	private readonly List<T> states = new List<T>();

	public SnapshotHistory(int capacity)
	{
		this.capacity = capacity;
	}

	public void put(T state)
	{
		states.Add(state);
		if (states.Count > capacity)
		{
			states.RemoveAt(0);
		}
	}

	/// <summary>
	/// Drops the newest state and gives the one before it; the first state is never dropped.
	/// </summary>
	public Maybe<T> Undo()
	{
		if (states.Count < 2)
		{
			return MaybeHelper.None;
		}
		states.RemoveAt(states.Count - 1);
		return states[states.Count - 1];
	}
}

/// <summary>
/// A copy of a solution's parts at one moment.
/// </summary>
public sealed class SolutionSnapshot
{
	public Part[] parts;
}
