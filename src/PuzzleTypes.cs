using System.Collections.Generic;

namespace KomponentIII
{
	/// <summary>
	/// A run of a solution. bfo is the board, bfp the instruction row that runs next, bfq and bfr
	/// the phase of the current step and how far it has gone (0 to 1); bfs what each beam does in
	/// this step, bft how each moving atom moves, bfu the atoms already moving, bfv the hexes where
	/// inputs appear, bfw the hexes of molecules taken away, bfx the atoms whose charge rises when
	/// the step ends, bfy the outputs and discards to handle then, bfz and bga where bonds may break
	/// and form; bgb a wrong product and bgc a collision, which stop the run; bgd the cycles run and
	/// bge the correct products made.
	/// </summary>
	public sealed class PuzzleState
	{
		public AtomSoup bfo;
		public int bfp;
		public ModeKind bfq = ModeKind.FadeIn;
		public float bfr;
		public Dictionary<Part, PartAction> bfs = new Dictionary<Part, PartAction>();
		public Dictionary<Hex, AtomMotion> bft = new Dictionary<Hex, AtomMotion>();
		public HexSet bfu = new HexSet();
		public HexSet bfv = new HexSet();
		public HexSet bfw = new HexSet();
		public List<Hex> bfx = new List<Hex>();
		public List<InstructionRecord> bfy = new List<InstructionRecord>();
		public List<HexHighlight> bfz = new List<HexHighlight>();
		public List<HexHighlight> bga = new List<HexHighlight>();
		public Maybe<AtomSoup> bgb = MaybeHelper.None;
		public Maybe<BoardSnapshot> bgc = MaybeHelper.None;
		public int bgd;
		public int bge;

		public PuzzleState(AtomSoup board)
		{
			bfo = board;
		}
	}

	/// <summary>
	/// What a beam does in a step: atk the kind, atl and atm the hexes it goes from and to, atn the
	/// time since an output.
	/// </summary>
	public sealed class PartAction
	{
		public ActionKind atk;
		public Hex atl;
		public Hex atm;
		public float atn;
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
	/// How an atom moves in a step: a turn bhm about bhl, then a shift by bhn.
	/// </summary>
	public struct AtomMotion
	{
		public readonly Hex bhl;
		public readonly HexRotation bhm;
		public readonly Hex bhn;

		public AtomMotion(Hex offset)
		{
			bhl = Hex.Zero;
			bhm = HexRotation.R0;
			bhn = offset;
		}

		public AtomMotion(Hex pivot, HexRotation rotation)
		{
			bhl = pivot;
			bhm = rotation;
			bhn = Hex.Zero;
		}
	}

	/// <summary>
	/// Where an atom is drawn, avo, and whether it is drawn dimmed, avq.
	/// </summary>
	public struct AtomPose
	{
		public Vector2 avo;
		public float Opacity;
		public bool avq;

		public AtomPose(Vector2 position, float opacity, bool dimmed)
		{
			avo = position;
			Opacity = opacity;
			avq = dimmed;
		}
	}

	/// <summary>
	/// An atom a beam acted on, crs, and the beam's direction, crt.
	/// </summary>
	public sealed class HexHighlight
	{
		public Hex crs;
		public HexRotation crt;
	}

	/// <summary>
	/// An output or discard beam, coy, waiting for the step's end, and its instruction, cox.
	/// </summary>
	public sealed class InstructionRecord
	{
		public Part coy;
		public Instruction cox;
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
		public static HexSet dat(IEnumerable<Hex> hexes)
		{
			HexSet set = new HexSet();
			set.cpy(hexes);
			return set;
		}
	}

	/// <summary>
	/// What the mouse is doing on the puzzle screen: nothing (cnn, cns), holding a part to place it
	/// (cno, cnt, cny), or dragging a selection over the instruction grid (cnv, coa).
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

		public static PlacementState cnn()
		{
			return new PlacementState(0, null, null);
		}

		/// <summary>
		/// Holding a part: onBoard tells whether it was picked up from the board rather than taken
		/// new.
		/// </summary>
		public static PlacementState cno(Part part, bool onBoard, HexRotation rotation, Vector2 position)
		{
			return new PlacementState(1, new Placing { coo = part, OnBoard = onBoard, Rotation = rotation, Position = position }, null);
		}

		public static PlacementState Select(Vector2 start)
		{
			return new PlacementState(2, null, new Selecting { con = start });
		}

		public bool cns()
		{
			return kind == 0;
		}

		public bool cnt()
		{
			return kind == 1;
		}

		public bool cnv()
		{
			return kind == 2;
		}

		public Placing cny()
		{
			return placing;
		}

		public Selecting coa()
		{
			return selecting;
		}

		public sealed class Placing
		{
			public Part coo;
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
