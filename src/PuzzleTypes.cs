using System.Collections.Generic;

namespace KomponentIII
{
	/// <summary>
	/// A run of a solution. CurrentRow is the instruction row that runs next, StepPhase and
	/// PhaseProgress the phase of the current step and how far it has gone (0 to 1); MovingHexes the
	/// atoms already moving, ConsumedHexes the hexes of molecules taken away, PendingIncreases the atoms
	/// whose charge rises and PendingOutputs the outputs and discards to handle when the step ends;
	/// BondBreakHighlights and BondFormHighlights where bonds may break and form. A WrongProduct or a
	/// Collision stops the run.
	/// </summary>
	public sealed class PuzzleState
	{
		public AtomSoup Board;
		public int CurrentRow;
		public ModeKind StepPhase = ModeKind.FadeIn;
		public float PhaseProgress;
		public Dictionary<Part, PartAction> PartActions = new Dictionary<Part, PartAction>();
		public Dictionary<Hex, AtomMotion> AtomMotions = new Dictionary<Hex, AtomMotion>();
		public HexSet MovingHexes = new HexSet();
		public HexSet SpawningHexes = new HexSet();
		public HexSet ConsumedHexes = new HexSet();
		public List<Hex> PendingIncreases = new List<Hex>();
		public List<InstructionRecord> PendingOutputs = new List<InstructionRecord>();
		public List<HexHighlight> BondBreakHighlights = new List<HexHighlight>();
		public List<HexHighlight> BondFormHighlights = new List<HexHighlight>();
		public Maybe<AtomSoup> WrongProduct = MaybeHelper.None;
		public Maybe<BoardSnapshot> Collision = MaybeHelper.None;
		public int CycleCount;
		public int ProductsMade;

		public PuzzleState(AtomSoup board)
		{
			Board = board;
		}
	}

	/// <summary>
	/// What a beam does in a step: From and To the hexes it goes from and to, TimeSinceOutput the
	/// time since an output.
	/// </summary>
	public sealed class PartAction
	{
		public ActionKind Kind;
		public Hex From;
		public Hex To;
		public float TimeSinceOutput;
	}

	public enum ActionKind
	{
		Push,
		Pull,
		Increase,
		Decrease,
		Transfer,
		Orbit,
		Output,
	}

	/// <summary>
	/// How an atom moves in a step: a turn about Pivot, then a shift by Offset.
	/// </summary>
	public struct AtomMotion
	{
		public readonly Hex Pivot;
		public readonly HexRotation Rotation;
		public readonly Hex Offset;

		public AtomMotion(Hex offset)
		{
			Pivot = Hex.Zero;
			Rotation = HexRotation.R0;
			Offset = offset;
		}

		public AtomMotion(Hex pivot, HexRotation rotation)
		{
			Pivot = pivot;
			Rotation = rotation;
			Offset = Hex.Zero;
		}
	}

	/// <summary>
	/// Where an atom is drawn, and whether it is drawn dimmed.
	/// </summary>
	public struct AtomPose
	{
		public Vector2 Position;
		public float Opacity;
		public bool Dimmed;

		public AtomPose(Vector2 position, float opacity, bool dimmed)
		{
			Position = position;
			Opacity = opacity;
			Dimmed = dimmed;
		}
	}

	/// <summary>
	/// An atom a beam acted on and the beam's direction.
	/// </summary>
	public sealed class HexHighlight
	{
		public Hex AtomHex;
		public HexRotation Direction;
	}

	/// <summary>
	/// An output or discard beam waiting for the step's end, and its instruction.
	/// </summary>
	public sealed class InstructionRecord
	{
		public Part Beam;
		public Instruction Command;
	}

	public enum PhaseKind
	{
		Stopped,
		Running,
		Paused,
	}

	public enum SpeedMode
	{
		Normal,
		Slow,
		Fast,
		Step,
	}

	/// <summary>
	/// The phases of a step: inputs fade in, atoms move, products fade out.
	/// </summary>
	public enum ModeKind
	{
		FadeIn,
		Motion,
		FadeOut,
	}

	public static class HexSetFactory
	{
		public static HexSet Create(IEnumerable<Hex> hexes)
		{
			HexSet set = new HexSet();
			set.AddRange(hexes);
			return set;
		}
	}

	/// <summary>
	/// What the mouse is doing on the puzzle screen: nothing (Idle, IsIdle), holding a part to place
	/// it (Hold, IsHolding, GetPlacing), or dragging a selection over the instruction grid
	/// (IsSelecting, GetSelecting).
	/// </summary>
	public sealed class PlacementState
	{
		private readonly int kind;
		private readonly Placing placing;
		private readonly Selecting selecting;

		private PlacementState(int kind, Placing placing, Selecting selecting)
		{
			this.kind = kind;
			this.placing = placing;
			this.selecting = selecting;
		}

		public static PlacementState Idle()
		{
			return new PlacementState(0, null, null);
		}

		/// <summary>
		/// Holding a part: onBoard tells whether it was picked up from the board rather than taken
		/// new.
		/// </summary>
		public static PlacementState Hold(Part part, bool onBoard, HexRotation rotation, Vector2 position)
		{
			return new PlacementState(1, new Placing { HeldPart = part, OnBoard = onBoard, Rotation = rotation, Position = position }, null);
		}

		public static PlacementState Select(Vector2 start)
		{
			return new PlacementState(2, null, new Selecting { con = start });
		}

		public bool IsIdle()
		{
			return kind == 0;
		}

		public bool IsHolding()
		{
			return kind == 1;
		}

		public bool IsSelecting()
		{
			return kind == 2;
		}

		public Placing GetPlacing()
		{
			return placing;
		}

		public Selecting GetSelecting()
		{
			return selecting;
		}

		public sealed class Placing
		{
			public Part HeldPart;
			public bool OnBoard;
			public HexRotation Rotation;
			public Vector2 Position;
		}

		public sealed class Selecting
		{
			public Vector2 con;
		}
	}
}
