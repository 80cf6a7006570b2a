using System.Linq;

/// <summary>
/// A part of a solution: an input that places a precursor molecule, or a beam on the outer ring
/// with its column of instructions.
/// </summary>
public sealed class Part
{
	/// <summary>
	/// The rows of a beam's instruction column.
	/// </summary>
	public static readonly int InstructionCount = 24;

	public PartTypeID type;

	public Hex pos;

	public HexRotation dir;

	public Maybe<PrecursorID> precursor = MaybeHelper.None;

	/// <summary>
	/// A beam's column in the instruction grid, and its slot in the board's beams; an input's
	/// number among the inputs.
	/// </summary>
	public int timeSlot;

	public Instruction[] instructions = new Instruction[InstructionCount];

	/// <summary>
	/// True for a beam with at least one instruction.
	/// </summary>
	public bool isComplete()
	{
		return instructions.Any(instruction => instruction != Instruction.None);
	}

	/// <summary>
	/// The label a beam shows: its column, counted from 1.
	/// </summary>
	public string label()
	{
		return (timeSlot + 1).ToString();
	}

	public Part clone()
	{
		Part copy = (Part)MemberwiseClone();
		copy.instructions = (Instruction[])instructions.Clone();
		return copy;
	}
}

/// <summary>
/// A kind of part, registered under its id.
/// </summary>
public sealed class PartDefinition
{
	public PartTypeID id;
}
