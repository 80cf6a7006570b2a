/*
 * Runs a puzzle screen that is both a program editor and a simulator: the player drops input
 * molecules on a hex board, fills a grid of instructions for six beams, then plays the program
 * back step by step. Update drives each frame, advancing any run, drawing the board and grid, and
 * taking edits, placement and button clicks. Edits, placement and undo are handled only while the
 * run is stopped. All run data lives in one PuzzleState, which ResetState rebuilds from the
 * solution's parts after each edit or undo, when a run starts from stopped, and when a run is
 * stopped. A run cycles through fade-in, motion and fade-out phases: BeginStep plans the row's
 * actions and finds collisions when motion starts, and FinishStep lands moves, settles bonds and
 * judges outputs when it ends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using KomponentIII;

public sealed class PuzzleScreen : IScreen
{
	#region Constructors
	/// <summary>
	/// isStandaloneLevel only sets LabelsHidden, which hides beam labels in DrawPart; the run state
	/// is built lazily by the first Update rather than here.
	/// </summary>
	public PuzzleScreen(Solution solution, bool isStandaloneLevel)
	{
		CurrentSolution = solution;
		LabelsHidden    = isStandaloneLevel;
	}
	#endregion

	///////////////
	// PROPERTIES //
	///////////////
	#region GetState
	public PuzzleState GetState() => m_state;
	#endregion

	/////////////
	// METHODS //
	/////////////
	#region SetState
	private void SetState( PuzzleState state ) => m_state = state;
	#endregion
	#region IsRunning
	/// <summary>
	/// Paused counts as running too, so the grid and placement stay locked and the board keeps its
	/// run state; only AdvanceRun tests for Running itself.
	/// </summary>
	private bool IsRunning() => ( m_stage != PhaseKind.Stopped );
	#endregion
	#region HasFailure
	/// <summary>
	/// A failure is either a collision found by BeginStep or a wrong product found by FinishStep;
	/// ResetState replaces the state that holds both.
	/// </summary>
	public bool HasFailure() => ( GetState().Collision.HasValue() || GetState().WrongProduct.HasValue() );
	#endregion
	#region IsPlacing
	/// <summary>
	/// Any non-idle placer state counts as placing, a drag selection over the grid included, which
	/// disables the precursor buttons and makes Escape cancel it instead of leaving the screen.
	/// </summary>
	private bool IsPlacing() => !m_placerTransition.IsIdle();
	#endregion
	#region GetBoardCenter
	/// <summary>
	/// Fixed pixel position of hex zero; HexToScreen and ScreenToHex both use it, so board drawing
	/// and mouse picking move together if it changes.
	/// </summary>
	private static Vector2 GetBoardCenter() => new Vector2( 427f, 292f );
	#endregion

	//////////////////
	// MAIN INTERFACE //
	//////////////////
	#region OnActivate
	public void OnActivate( bool fromSuspend )
	{
		// Only a true fromSuspend logs a puzzle start; the matching completion is logged when
		// Escape leaves the screen.
		if ( fromSuspend )
			GameLogic.Instance.UsageLog.LogPuzzleStart( CurrentSolution.GetPuzzleId() );
	}
	#endregion
	#region OnReload
	public void OnReload() { }
	#endregion
	#region Update
	/// <summary>
	/// The run advances before drawing, so each frame shows the progress made in that frame.
	/// </summary>
	public void Update( float deltaTime )
	{
		// m_state is null until the first frame, so the board and inputs are built here rather
		// than in the constructor.
		if ( m_state == null )
			ResetState();
		if ( IsRunning() )
			AdvanceRun( deltaTime );
		Canvas.QueueClear( Color.Black );
		DrawBoard( deltaTime );
		UpdateGrid();
		if ( !IsRunning() )
			UpdatePlacement();
		UpdateControls();
		// Escape first drops a held part or a drag; only when idle does it log completion, pop the
		// screen and play the exit sound.
		if ( InputState.IsKeyPressed( Key.ESCAPE ) )
		{
			if ( IsPlacing() )
				m_placerTransition = PlacementState.Idle();
			else
			{
				GameLogic.Instance.UsageLog.LogPuzzleComplete( CurrentSolution.GetPuzzleId() );
				ScreenStack.Pop();
				Audio.Play( Assets.GetSounds().Sound03 );
			}
		}
	}
	#endregion
	#region AdvanceRun
	/// <summary>
	/// Each step goes through its phases in order: inputs fade in, atoms move, products fade out.
	/// The step's methods run where a phase starts or ends, and a stepped run pauses after one
	/// whole step.
	/// </summary>
	private void AdvanceRun( float deltaTime )
	{
		// Paused and Stopped both return here, so progress freezes while the board and any failure
		// marks keep being drawn.
		if ( m_stage != PhaseKind.Running )
			return;
		// Progress is counted in whole phases: with the normal 0.1 second duration and a 0.05
		// second frame it grows by 0.5, so a phase takes two frames.
		GetState().PhaseProgress += deltaTime / GetStepDuration();
		// Collision.Scale is the motion progress at which BeginStep sampled the hit, for example
		// 0.37, so motion is cut off at that fraction and the run pauses there.
		if ( GetState().StepPhase == ModeKind.Motion && GetState().Collision.HasValue() && GetState().PhaseProgress >= GetState().Collision.Value().Scale )
		{
			// A collision stops the atoms where they met.
			GetState().PhaseProgress = GetState().Collision.Value().Scale;
			m_stage = PhaseKind.Paused;
			return;
		}
		if ( GetState().PhaseProgress < 1f )
			return;
		// Any overshoot past 1 is dropped, so even the fast 0.001 duration finishes at most one
		// phase per frame.
		GetState().PhaseProgress = 0f;
		if ( GetState().StepPhase == ModeKind.FadeIn )
		{
			// Spawn marks only serve the fade-in, so they are cleared before the motion planned by
			// BeginStep starts.
			GetState().SpawningHexes.Clear();
			GetState().StepPhase = ModeKind.Motion;
			BeginStep();
		}
		else if ( GetState().StepPhase == ModeKind.Motion )
		{
			// FinishStep lands the motion, settles bonds, advances the row and handles outputs,
			// whose consumed atoms then fade during FadeOut.
			FinishStep();
			GetState().StepPhase = ModeKind.FadeOut;
		}
		else
		{
			// Consumed atoms must leave the board first; otherwise SpawnInputs would find their
			// hexes occupied and hold back inputs that overlap them.
			RemoveConsumed();
			SpawnInputs( InputSpawnMode.SpawnAndMark );
			GetState().StepPhase = ModeKind.FadeIn;
			// In step mode the run pauses at the start of a fade-in, so each press of the step
			// button plays one whole cycle.
			if ( m_solvingSpeed == SpeedMode.Step && m_stage == PhaseKind.Running )
				m_stage = PhaseKind.Paused;
		}
	}
	#endregion
	#region DrawBoard
	private void DrawBoard( float deltaTime )
	{
		// Rings 0 through OuterRingRadius are drawn as small squares, the outer ring brighter at
		// gray 90 against 40.
		for ( int radius = 0; radius <= OuterRingRadius; ++radius )
		{
			foreach ( Hex hex in Hex.EnumerateRing( Hex.Zero, radius ) )
				Canvas.FillSquareAt( Color.Gray( radius == OuterRingRadius ? 90 : 40 ), HexToScreen( hex ), 2f );
		}
		// The part being held is drawn separately at the mouse position, so it is left out of the
		// placed parts here.
		Part[] parts = CurrentSolution.parts.Where( part => part != GetPlacedPart() ).ToArray();
		// Four layers keep the stacking right: part bases and input outlines, then atoms, then a
		// held input's molecule, then beam guide dots, then moving charge tokens; every part
		// finishes a layer before the next begins.
		for ( int layer = 0; layer < 4; ++layer )
		{
			if ( layer == 1 )
				DrawAtoms();
			foreach ( Part part in parts )
				DrawPart( deltaTime, part, HexToScreen( GetPartHex( part ) ), layer );
			foreach ( Part held in GetPlacedPart() )
				DrawPart( deltaTime, held, InputState.GetMouseWorldPosition(), layer );
		}
		// Holding the Hint key overlays the puzzle's target molecule at the board centre.
		if ( InputState.IsKeyHeld( GetInstructionKey( Instruction.Hint ) ) || InputState.IsKeyDown( GetInstructionKey( Instruction.Hint ) ) )
			PuzzleRegistry.GetDefinition( CurrentSolution.GetPuzzleId() ).target.PaintOnBoard( GetBoardCenter(), true );
		// Collision and WrongProduct are Maybe values, so each loop runs at most once and draws
		// nothing when there is no failure.
		foreach ( BoardSnapshot collision in GetState().Collision )
			Canvas.DrawFrameBounds( Color.Red, Bounds2.WithSize( collision.Offset - new Vector2( 10f, 10f ), new Vector2( 20f, 20f ) ), 2f );
		foreach ( AtomSoup product in GetState().WrongProduct )
		{
			foreach ( Atom atom in product.Atoms )
				Canvas.DrawFrameBounds( Color.Red, Bounds2.WithSize( HexToScreen( atom.Location ) - new Vector2( 12f, 12f ), new Vector2( 24f, 24f ) ), 1f );
		}
	}
	#endregion
	#region DrawAtoms
	private void DrawAtoms()
	{
		AtomSoup board = GetState().Board;
		// Bonds are drawn before atoms so the atoms cover the bond ends; a bond takes the lower
		// opacity of its two ends, so it fades with an atom that is spawning or being consumed.
		foreach ( Bond bond in board.Bonds )
			AtomSoup.DrawBond( bond, GetCurrentAtomPose( bond.From ).Position, GetCurrentAtomPose( bond.To ).Position, 1f, Math.Min( GetCurrentOpacity( bond.From ), GetCurrentOpacity( bond.To ) ) );
		foreach ( Atom atom in board.Atoms )
		{
			AtomPose pose = GetCurrentAtomPose( atom.Location );
			// Atoms outside a collision or wrong product are drawn at 30 percent of their fade
			// opacity.
			AtomSoup.DrawAtom( atom, pose.Position, 1f, GetCurrentOpacity( atom.Location ) * ( pose.Dimmed ? 0.3f : 1f ) );
		}
	}
	#endregion
	#region UpdateGrid
	/// <summary>
	/// Draws the instruction cells. While stopped, a key from GetInstructionKey sets the hovered
	/// cell or the selection, Delete or Backspace clears it, a drag selects cells, Ctrl+C copies
	/// them, Ctrl+V pastes at the hovered cell, and the Undo key steps back one edit.
	/// </summary>
	private void UpdateGrid()
	{
		// GetBeams throws unless exactly BeamCount beams exist; its order by timeSlot gives each
		// beam's column.
		Part[] beams = GetBeams();
		Maybe<Index2> hovered = GetCellAt( InputState.GetMouseWorldPosition() );
		// During a drag the live range under the mouse is shown and edited; otherwise the last
		// committed selection is.
		Range2 selection = m_placerTransition.IsSelecting() ? GetSelectionRange() : m_selection;
		for ( int x = 0; x < BeamCount; ++x )
		{
			for ( int y = 0; y < Part.InstructionCount; ++y )
			{
				Index2 cell = new Index2( x, y );
				Bounds2 bounds = GetCellBounds( cell );
				Instruction instruction = GetInstructionAt( cell );
				// The range end is exclusive, as GetSelectionRange adds one to the bottom-right
				// cell.
				bool selected = x >= selection.Start.X && x < selection.End.X && y >= selection.Start.Y && y < selection.End.Y;
				// While a run is active, the row being executed is outlined in white instead of by
				// instruction colour.
				bool current = IsRunning() && y == GetState().CurrentRow;
				Canvas.DrawFrameBounds( current ? Color.White : GetInstructionColor( instruction ), bounds, 1f );
				if ( instruction != Instruction.None )
					Canvas.DrawTextureAt( GetInstructionTexture( instruction ), bounds.Min );
				if ( selected || hovered == cell )
					Canvas.FillBounds( Palette2.ButtonHoverShade, bounds );
			}
		}
		foreach ( Part beam in beams )
		{
			// Beam names sit 14 pixels below the centre of each beam's row-0 cell, with the beam's
			// timeSlot as the column.
			TextDrawingOptions name = Canvas.CreateTextOptionsAt( beam.label(), GetCellBounds( new Index2( beam.timeSlot, 0 ) ).Center + new Vector2( 0f, 14f ), Assets.Fonts().small, Color.White );
			name.AlignedCenter().Draw();
		}
		// Everything below edits the program, so it is skipped while running or paused.
		if ( IsRunning() )
			return;
		// Releasing the left button ends a drag and commits the cells it covered.
		if ( m_placerTransition.IsSelecting() && !InputState.IsMouseButtonHeld( MouseButton.LeftButton ) )
		{
			m_selection = GetSelectionRange();
			m_placerTransition = PlacementState.Idle();
		}
		else if ( m_placerTransition.IsIdle() && InputState.IsMouseButtonPressed( MouseButton.LeftButton ) && InputState.GetMouseWorldPosition().X <= MaxSelectionX && hovered.HasValue() )
		{
			// A drag only starts from idle, on a valid cell left of MaxSelectionX, and it clears
			// the previous selection; the new range is used from the next frame.
			m_placerTransition = PlacementState.Select( InputState.GetMouseWorldPosition() );
			m_selection = Range2.Empty;
		}
		// Key edits act on every selected cell, or on the hovered cell alone when nothing is
		// selected; with neither, targets stays empty and the edit keys do nothing.
		List<Index2> targets = new List<Index2>();
		for ( int x = selection.Start.X; x < selection.End.X; ++x )
		{
			for ( int y = selection.Start.Y; y < selection.End.Y; ++y )
				targets.Add( new Index2( x, y ) );
		}
		if ( targets.Count == 0 )
			targets.AddRange( hovered );
		// Undo and Hint are not in this list, so their keys never write an instruction into a
		// cell.
		foreach ( Instruction instruction in new[] { Instruction.Push, Instruction.Pull, Instruction.RotateClockwise, Instruction.RotateCounterclockwise, Instruction.OrbitClockwise,
			Instruction.OrbitCounterclockwise, Instruction.Increase, Instruction.Decrease, Instruction.Transfer, Instruction.Discard, Instruction.Output } )
		{
			if ( targets.Count > 0 && InputState.IsKeyPressed( GetInstructionKey( instruction ) ) )
			{
				// Each matching key press writes every target and records one history entry for
				// the whole batch.
				targets.ForEach( cell => SetInstructionAt( cell, instruction ) );
				RecordEdit();
			}
		}
		if ( targets.Count > 0 && ( InputState.IsKeyPressed( Key.DELETE ) || InputState.IsKeyPressed( Key.BACKSPACE ) ) )
		{
			targets.ForEach( cell => SetInstructionAt( cell, Instruction.None ) );
			RecordEdit();
		}
		if ( targets.Count > 0 && InputState.IsKeyPressedWithModifiers( InputDevice.Control, Key.c ) )
		{
			// Copied cells are stored relative to their top-left corner: a block from (2,3) to
			// (3,4) stores offsets (0,0), (1,0), (0,1) and (1,1).
			Index2 origin = new Index2( targets.Min( cell => cell.X ), targets.Min( cell => cell.Y ) );
			m_clipboard = targets.ToDictionary( cell => cell - origin, cell => GetInstructionAt( cell ) );
		}
		if ( hovered.HasValue() && InputState.IsKeyPressedWithModifiers( InputDevice.Control, Key.v ) )
		{
			// Offsets that would land outside the grid are dropped: pasting that block at (5,6)
			// drops both offsets with X of 1, because column 6 is past the last beam.
			PasteInstructions( m_clipboard.Where( pair => IsValidCell( pair.Key + hovered.Value() ) ).ToDictionary( pair => pair.Key, pair => pair.Value ), hovered.Value() );
			RecordEdit();
		}
		if ( InputState.IsKeyPressed( GetInstructionKey( Instruction.Undo ) ) )
		{
			// Undo yields at most one snapshot; the solution takes clones of the snapshot's parts
			// rather than the snapshot's own objects.
			foreach ( SolutionSnapshot snapshot in CurrentSolution.snapshotHistory.Undo() )
			{
				CurrentSolution.parts = snapshot.parts.Select( part => part.clone() ).ToList();
				// As in RecordEdit, metric counts are cleared, the solution is saved and the board
				// rebuilt, but no new history entry is added; a held part or drag is dropped.
				CurrentSolution.metricCounts.Clear();
				m_placerTransition = PlacementState.Idle();
				CurrentSolution.Save();
				ResetState();
			}
		}
	}
	#endregion
	#region UpdatePlacement
	/// <summary>
	/// A precursor's button takes a new input, and a click on an input picks it up. A held input
	/// turns with the wheel and drops where its hexes fit within reach and clear of the other
	/// inputs; dropped anywhere else it is gone.
	/// </summary>
	private void UpdatePlacement()
	{
		// The first PrecursorID value gets no button; the rest go two per row, rising upward: i=1
		// at (700,440), i=2 at (825,440), i=3 at (700,420).
		PrecursorID[] precursors = (PrecursorID[])Enum.GetValues( typeof( PrecursorID ) );
		for ( int i = 1; i < precursors.Length; ++i )
		{
			Vector2 position = new Vector2( 700f + 125f * ( ( i - 1 ) % 2 ), 440f - 20f * ( ( i - 1 ) / 2 ) );
			// Buttons are disabled while anything is placed or selected; a click starts holding a
			// new input at rotation R0 and ends this frame's placement handling.
			if ( Theme.Button( precursors[ i ].ToString(), position, new Vector2( 120f, 18f ) ).Clicked( !IsPlacing(), true, null ) )
			{
				BeginPlacement( precursors[ i ], HexRotation.R0, InputState.GetMouseWorldPosition() );
				Audio.Play( Assets.GetSounds().Sound05 );
				return;
			}
		}
		Hex mouseHex = ScreenToHex( InputState.GetMouseWorldPosition() );
		if ( !IsPlacing() )
		{
			// Only input parts can be picked up, found by any hex their molecule covers rather
			// than their origin alone.
			Maybe<Part> picked = Utility.FirstOrNone( CurrentSolution.parts.Where( part => part.type == PartTypeID.Input && GetPartHexes( part ).Contains( mouseHex ) ) );
			if ( picked.HasValue() && InputState.IsMouseButtonPressed( MouseButton.LeftButton ) )
			{
				// A picked part leaves the solution while held, so it is left out of the overlap
				// test on drop and is lost if the drop is cancelled or fails.
				CurrentSolution.parts.Remove( picked.Value() );
				m_placerTransition = PlacementState.Hold( picked.Value(), true, picked.Value().dir, InputState.GetMouseWorldPosition() );
				RecordEdit();
			}
			return;
		}
		// A drag selection also counts as placing, so this returns without touching the grid
		// selection.
		if ( !m_placerTransition.IsHolding() )
			return;
		Part held = GetPlacedPart().Value();
		// Each wheel event turns the part by one step of HexRotation in the direction of its sign,
		// whatever its size.
		if ( InputState.GetMouseWheel() != 0 )
			held.dir = new HexRotation( held.dir.GetNumberOfTurns() + Math.Sign( InputState.GetMouseWheel() ) );
		// Right click cancels: a new input is not added and a picked-up one stays removed.
		if ( InputState.IsMouseButtonPressed( MouseButton.Right ) )
			m_placerTransition = PlacementState.Idle();
		else if ( InputState.IsMouseButtonPressed( MouseButton.LeftButton ) )
		{
			HexSet footprint = GetPartHexesAt( held, mouseHex );
			// A drop fits when every covered hex is within MaxReachRadius of the centre and no
			// placed input covers any of them; beams are not tested.
			bool fits = footprint.All( hex => IsWithinReach( hex ) ) && !CurrentSolution.parts.Any( part => part.type == PartTypeID.Input && GetPartHexes( part ).Overlaps( footprint ) );
			if ( fits )
			{
				held.pos = mouseHex;
				CurrentSolution.parts.Add( held );
				RecordEdit();
				Audio.Play( Assets.GetSounds().Sound06 );
			}
			// The hold ends whether or not the drop fitted, so a bad drop discards the part.
			m_placerTransition = PlacementState.Idle();
		}
	}
	#endregion
	#region UpdateControls
	private void UpdateControls()
	{
		// Fast run: enabled unless already running continuously, so it also turns a stepped or
		// paused run into a fast one without resetting it; Space triggers it as well.
		if ( Theme.Button( ">", new Vector2( 700f, 40f ), new Vector2( 58f, 25f ) ).Clicked( m_stage != PhaseKind.Running || m_solvingSpeed == SpeedMode.Step, true, Key.SPACE ) )
		{
			if ( !IsRunning() )
				ResetState();
			StartRunning();
		}
		// Step: available whenever the run is not going continuously; a stopped board is rebuilt
		// first so the run starts from the initial layout.
		if ( Theme.Button( ">|", new Vector2( 763f, 40f ), new Vector2( 58f, 25f ) ).Clicked( m_stage != PhaseKind.Running, true, null ) )
		{
			if ( !IsRunning() )
				ResetState();
			StartStepped();
		}
		if ( Theme.Button( "||", new Vector2( 826f, 40f ), new Vector2( 58f, 25f ) ).Clicked( m_stage == PhaseKind.Running, true, null ) )
			Resume();
		// Stop is enabled for a running or paused run and rebuilds the board to its starting
		// layout, clearing any failure marks.
		if ( Theme.Button( "[]", new Vector2( 889f, 40f ), new Vector2( 58f, 25f ) ).Clicked( IsRunning(), true, null ) )
		{
			Stop();
			ResetState();
		}
	}
	#endregion
	#region RecordEdit
	/// <summary>
	/// Saves the solution and keeps its new state in the history, and shows the board as it now
	/// starts.
	/// </summary>
	private void RecordEdit()
	{
		// Metric counts are cleared before Save and the snapshot, and ResetState comes last so the
		// board shows the edited layout.
		CurrentSolution.metricCounts.Clear();
		CurrentSolution.Save();
		CurrentSolution.snapshotHistory.put( CurrentSolution.ToSnapshot() );
		ResetState();
	}
	#endregion

	/////////////
	// IScreen //
	/////////////
	bool IScreen.IsFullscreen => true;

	///////////
	// FIELDS //
	///////////
	#region m_state
	private PuzzleState m_state;
	#endregion
	#region m_stage
	/// <summary>
	/// Stopped, Running or Paused; only Running advances time, and anything other than Stopped
	/// locks editing.
	/// </summary>
	private PhaseKind m_stage;
	#endregion
	#region m_solvingSpeed
	/// <summary>
	/// Chooses the phase duration in GetStepDuration and whether PlayStepSound plays; the buttons
	/// here only set Fast or Step.
	/// </summary>
	private SpeedMode m_solvingSpeed;
	#endregion
	#region m_placerTransition
	/// <summary>
	/// Idle, selecting a grid range, or holding a part; GetPlacedPart and the selection helpers
	/// read it.
	/// </summary>
	private PlacementState m_placerTransition = PlacementState.Idle();
	#endregion
	#region Flags
	private bool m_placementStarted;
	private bool m_haveRunningPrecursors;
	private bool m_haveProductPrecursors;
	private bool m_botThinksItsDone;
	private Maybe<AudioHandle> m_glassChimeLoop = MaybeHelper.None;
	#endregion
	#region m_atomSoup
	private AtomSoup m_atomSoup = AtomSoup.Empty;
	#endregion
	#region m_animatedPartHex
	private Maybe<Hex> m_animatedPartHex = MaybeHelper.None;
	#endregion
	#region m_selection
	/// <summary>
	/// m_selection is the committed end-exclusive cell range; m_clipboard maps offsets from the
	/// copied block's top-left cell to instructions.
	/// </summary>
	private Range2 m_selection = Range2.Empty;
	private Dictionary<Index2, Instruction> m_clipboard = new Dictionary<Index2, Instruction>();
	#endregion
	#region CurrentSolution
	/// <summary>
	/// Its parts list is replaced on undo and edited in place by placement and by the grid keys.
	/// </summary>
	public readonly Solution CurrentSolution;
	#endregion
	#region LabelsHidden
	public readonly bool LabelsHidden;
	#endregion

	//////////////////
	// STATIC FIELDS //
	//////////////////
	private static readonly bool DebugMode = false;
	/// <summary>
	/// GetBeams demands exactly this many beams; it is also the grid's column count and the size of
	/// the beam slot array in ResetState.
	/// </summary>
	public static readonly int BeamCount = 6;
	/// <summary>
	/// Seconds per phase; each step spends one duration in each of its three phases.
	/// </summary>
	private static readonly float NormalStepDuration = 0.1f;
	private static readonly float SlowStepDuration = 0.2f;
	private static readonly float FastStepDuration = 0.001f;
	private static readonly float SingleStepDuration = 0.2f;
	private static readonly int ReservedCount = 4;
	/// <summary>
	/// Pixel distance between atom centres, or between an atom and an outer ring hex, below which
	/// BeginStep reports a collision.
	/// </summary>
	private static readonly float CollisionDistance = 29f;
	/// <summary>
	/// Placement and FindAtomAlong stay within this hex distance of the centre, one ring inside the
	/// outer ring.
	/// </summary>
	public static readonly int MaxReachRadius = 6;
	public static readonly int OuterRingRadius = 7;
	/// <summary>
	/// Once ProductsMade reaches this count, FinishStep pauses the run and pushes the result
	/// screen.
	/// </summary>
	public static readonly int MoveBudget = 120;
	/// <summary>
	/// Row 0 sits at the bottom: the negative Y step puts each later row 21 pixels higher, and
	/// columns are 23 pixels apart with 19 by 17 cells, leaving gaps between cells.
	/// </summary>
	private static readonly Vector2 CellGridOrigin = new Vector2( 14f, 496f );
	private static readonly Vector2 CellGridStep = new Vector2( 23f, -21f );
	private static readonly Vector2 CellSize = new Vector2( 19f, 17f );
	/// <summary>
	/// Caps the X of a drag start and of the drag's moving corner, keeping selections on the grid's
	/// side of the screen.
	/// </summary>
	private static readonly float MaxSelectionX = 158f;

	/////////////
	// METHODS //
	/////////////
	#region HexToScreen
	public static Vector2 HexToScreen( Hex hex ) => HexLayout.Default.ToPixelWithOrigin( hex, GetBoardCenter() );
	#endregion
	#region ScreenToHex
	/// <summary>
	/// Used for mouse picking and for walking the beam guide dots hex by hex.
	/// </summary>
	public static Hex ScreenToHex( Vector2 position ) => HexLayout.Default.PixelToHex( position, GetBoardCenter() );
	#endregion
	#region GetAtomPose
	/// <summary>
	/// Starts from the atom's resting pixel and applies its planned motion scaled by progress:
	/// translate first, then rotate around the pivot.
	/// </summary>
	private AtomPose GetAtomPose( Hex hex, float progress )
	{
		AtomPose pose = new AtomPose( HexToScreen( hex ), 1f, false );
		foreach ( AtomMotion motion in DictionaryLookup.TryGetValue( GetState().AtomMotions, hex ) )
		{
			pose.Position += HexLayout.Default.ToPixel( motion.Offset ) * progress;
			Vector2 pivot = HexToScreen( motion.Pivot );
			// Angles above pi are taken the other way round: a 300 degree turn, about 5.236
			// radians, becomes -60 degrees, so the animation takes the short path.
			float num = motion.Rotation.ToRadians();
			if ( num > 3.1415927f )
				num -= 6.2831855f;
			pose.Position = pivot + ( pose.Position - pivot ).Rotated( num * progress );
		}
		// With a wrong product, atoms outside it are dimmed.
		if ( GetState().WrongProduct.HasValue() )
			pose.Dimmed = !GetState().WrongProduct.Value().Atoms.Any( atom => atom.Location == hex );
		// A collision overrides that: every atom is dimmed except those in the molecules holding
		// the one or two colliding atoms.
		if ( GetState().Collision.HasValue() )
		{
			pose.Dimmed = true;
			foreach ( Hex cell in GetState().Collision.Value().Cells )
			{
				if ( GetState().Board.GetMoleculeHexes( cell ).Contains( hex ) )
				{
					pose.Dimmed = false;
					break;
				}
			}
		}
		return pose;
	}
	#endregion
	#region GetHexOpacity
	private float GetHexOpacity( Hex hex )
	{
		// New inputs fade from 0 to 1 during FadeIn and consumed atoms from 1 to 0 during FadeOut;
		// everything else is fully opaque.
		if ( GetState().SpawningHexes.Contains( hex ) && GetState().StepPhase == ModeKind.FadeIn )
			return GetState().PhaseProgress;
		if ( GetState().ConsumedHexes.Contains( hex ) && GetState().StepPhase == ModeKind.FadeOut )
			return 1f - GetState().PhaseProgress;
		return 1f;
	}
	#endregion
	#region DrawPart
	/// <summary>
	/// Draws one part for one layer; inputs draw in layers 0 and 1, beams in layers 0, 2 and 3.
	/// </summary>
	private void DrawPart( float deltaTime, Part part, Vector2 position, int layer )
	{
		PuzzleRegistry.GetDefinition( CurrentSolution.GetPuzzleId() );
		bool isHeld = GetPlacedPart() == part;
		position = position.Rounded();
		// offset moves from the part's centre to the top-left corner of the cwv texture, half its
		// size, shifted by one pixel.
		Vector2 offset = -( Assets.Textures().cwv.Size / 2 ).Rounded().Translated( -1f, 0.0f );
		Vector2 drawPosition = position + offset;
		if ( part.type == PartTypeID.Input )
		{
			// The molecule is rotated by the part's direction around hex zero, so its hexes are
			// relative to position.
			AtomSoup atomSoup = GetPrecursorSoup( part ).AtHex( part.dir, Hex.Zero );
			if ( layer == 0 )
			{
				HexSet hexSet = atomSoup.GetAtomHexes();
				foreach ( Hex hex in hexSet )
				{
					Vector2 pos = position + HexLayout.Default.ToPixel( hex ) + offset;
					Canvas.DrawTextureAt( Assets.Textures().cxg, pos );
					// Each of the six sides with no neighbouring hex in the molecule gets an edge
					// texture, which outlines the whole footprint.
					for ( int index = 0; index < 6; ++index )
					{
						Hex key = hex + Hex.AdjacentOffsets[index];
						if ( !hexSet.Contains( key ) )
							Canvas.DrawTexture( Assets.Textures().cxx[ index ], Color.Gray( 80 ), pos );
					}
				}
			}
			// Placed inputs' atoms are on the board and drawn by DrawAtoms; only a held input
			// draws its molecule here.
			if ( isHeld && layer == 1 )
				atomSoup.PaintOnBoard( position, false );
		}
		else
		{
			if ( part.type != PartTypeID.Beam )
				return;
			// While running, beams that are not complete are hidden; while stopped they are drawn
			// at 40 percent.
			bool isActive = part.isComplete() | isHeld;
			if ( !isActive && IsRunning() )
				return;
			if ( layer == 0 )
			{
				float alpha = isActive ? 1f : 0.4f;
				Canvas.DrawTexture( Assets.Textures().cwu, Color.Gray( 20 ), drawPosition );
				Canvas.DrawTexture( Assets.Textures().cwv, Color.Gray( (int)( 210f * alpha ) ), drawPosition );
				// Mod keeps the texture index in 0..5 for negative turns: -1 turns picks index 5.
				int turns = Utility.Mod( part.dir.GetNumberOfTurns(), 6 );
				Canvas.DrawTexture( Assets.Textures().cxy[ turns ], Color.White.WithAlpha( alpha ), drawPosition );
				if ( LabelsHidden )
					return;
				TextDrawingOptions textDrawingOptions = Canvas.CreateTextOptionsAt( part.label(), position + new Vector2( 2f, -5f ), Assets.Fonts().shortLabel,
					Color.White.WithAlpha( alpha ) );
				textDrawingOptions = textDrawingOptions.AlignedCenter();
				textDrawingOptions.Draw();
				return;
			}
			if ( layer == 1 )
				return;
			if ( layer == 2 )
			{
				if ( !isActive )
					return;
				Vector2 step = HexLayout.Default.ToPixel( part.dir.AsOffset() );
				Vector2 dotPosition = position + step * 0.6f;
				Hex firstBlocked;
				Hex secondBlocked;
				// The far hex (1000,1000) matches no board hex, so a held beam's dots stop only at
				// the ring edge or at spawning hexes.
				if ( isHeld )
				{
					firstBlocked = new Hex( 1000, 1000 );
					secondBlocked = new Hex( 1000, 1000 );
				}
				else
				{
					// Otherwise the dots stop at the first atom ahead of the beam's current hex or
					// of its orbit target hex.
					firstBlocked = FindAtomAlong( GetPartHex( part ), part.dir ).ValueOrDefault( new Hex( 1000, 1000 ) );
					secondBlocked = FindAtomAlong( GetPartTargetHex( part ), part.dir ).ValueOrDefault( new Hex( 1000, 1000 ) );
				}
				bool blink = false;
				bool moving = false;
				if ( IsRunning() && GetState().PartActions.TryGetValue( part, out PartAction stepAction ) )
				{
					float progress = GetPhaseProgress();
					if ( stepAction.Kind == ActionKind.Push )
					{
						// During a push the dots start one step back and catch up with progress,
						// and the stop points shift one hex forward with the pushed atoms.
						dotPosition += ( progress - 1f ) * step;
						firstBlocked += part.dir.AsOffset();
						secondBlocked += part.dir.AsOffset();
						moving = true;
					}
					else if ( stepAction.Kind == ActionKind.Pull )
					{
						// A pull draws the dots retreating toward the beam and drops the
						// target-hex stop.
						dotPosition -= progress * step;
						secondBlocked = new Hex( 1000, 1000 );
						moving = true;
					}
					else if ( stepAction.Kind == ActionKind.Output )
					{
						// TimeSinceOutput grows across frames, so the dots blink only during the
						// first quarter second after an output.
						stepAction.TimeSinceOutput += deltaTime;
						blink = stepAction.TimeSinceOutput < 0.25f;
					}
				}
				// Other beams block the line; while running only complete beams count, matching
				// which beams are drawn.
				Hex[] otherBeamHexes = CurrentSolution.parts.Where(
					other =>
						other != part &&
						other.type == PartTypeID.Beam &&
						( !IsRunning() || other.isComplete() ) ).Select( other => GetBeamHex( other ) )
				                                      .ToArray();
				// Dots are 0.2 of a hex step apart, starting 0.6 steps out; the loop ends at the
				// first blocking hex, and leaving the outer ring always ends it.
				while ( true )
				{
					Hex hex = ScreenToHex( dotPosition );
					if ( Hex.Distance( Hex.Zero, hex ) > OuterRingRadius ||
					     hex == firstBlocked ||
					     hex == secondBlocked ||
					     otherBeamHexes.Contains( hex ) && !isHeld ||
					     GetState().SpawningHexes.Contains( hex ) )
						break;
					// While the beam's own action moves atoms, dots on the beam's hex are skipped.
					if ( isHeld || hex != GetPartHex( part ) || !moving )
					{
						if ( blink )
						{
							Canvas.DrawTextureAt( Assets.Textures().cwl,
								dotPosition.Rounded() + new Vector2( -1f, -1f ) );
						}
						else
						{
							Canvas.FillRectAt( Color.White, dotPosition, new Vector2( 1f, 1f ) );
						}
					}
					dotPosition += step * 0.2f;
				}
			}
			else if ( layer == 3 && GetState().PartActions.TryGetValue( part, out PartAction drawAction ) )
			{
				float progress = GetPhaseProgress();
				Maybe<Vector2> maybe = MaybeHelper.None;
				// Charge tokens travel between the beam tip and the atom: an increase moves out
				// with progress to the atom's moving pose, a decrease comes back from the atom's
				// resting hex.
				if ( drawAction.Kind == ActionKind.Increase || drawAction.Kind == ActionKind.Decrease )
				{
					bool isIncrease = drawAction.Kind == ActionKind.Increase;
					Vector2 step = HexLayout.Default.ToPixel( part.dir.AsOffset() );
					Vector2 start = position + step * 0.6f;
					Vector2 end;
					if ( isIncrease )
						end = GetAtomPose( drawAction.To, progress ).Position - step * 0.6f;
					else
						end = HexToScreen( drawAction.To ) - step * 0.6f;
					maybe = Utility.Lerp( start, end, isIncrease ? progress : 1f - progress );
				}
				else if ( drawAction.Kind == ActionKind.Transfer )
				{
					// A transfer carries the token from the source atom to the receiver's moving
					// pose, or to the hex past reach when BeginStep found no receiver.
					Vector2 start = HexToScreen( drawAction.From );
					Vector2 end = GetAtomPose( drawAction.To, progress ).Position;
					maybe = Utility.Lerp( start, end, progress );
				}
				if ( !maybe.HasValue() )
					return;
				Texture texture = Assets.Textures().cwd;
				offset = maybe.Value() - texture.Size / 2;
				Vector2 pos = offset.Rounded();
				Canvas.DrawTextureAt( texture, pos );
			}
		}
	}
	#endregion
	#region FindAtomAlong
	/// <summary>
	/// Walks from the hex after start in direction and returns the first occupied hex; the walk
	/// stops on leaving MaxReachRadius, so a beam on ring 7 facing outward starts at distance 8 and
	/// finds nothing.
	/// </summary>
	private Maybe<Hex> FindAtomAlong( Hex start, HexRotation direction )
	{
		Hex offset = direction.AsOffset();
		Hex hex = start + offset;
		for ( ; IsWithinReach( hex ); hex += offset )
		{
			if ( GetState().Board.Atoms.Any( atom => atom.Location == hex ) )
				return hex;
		}
		return MaybeHelper.None;
	}
	#endregion
	#region ResetState
	private void ResetState()
	{
		// Beam slots are indexed by timeSlot, so each beam's timeSlot must lie in 0..BeamCount-1 or
		// this array write throws.
		CellSegment[] czArray = new CellSegment[BeamCount];
		foreach ( Part part in GetBeams() )
			czArray[ part.timeSlot ] = new CellSegment( part.pos );
		// Only the beam layout is passed into the new state, so nothing else from a previous run
		// is carried over in m_state.
		SetState( new PuzzleState( AtomSoup.Empty.WithBeams( czArray ) ) );
		// Inputs are placed without spawn marks, so the starting board appears at full opacity
		// instead of fading in.
		SpawnInputs( InputSpawnMode.Spawn );
	}
	#endregion
	#region BeginStep
	private bool BeginStep()
	{
		// Instructions run in three passes over beams sorted by timeSlot. Outputs and discards are
		// queued first, then charge changes apply, then motions. Lower-numbered beams claim atoms
		// first, because MovingHexes marks atoms that already move.
		++GetState().CycleCount;
		Part[] array = CurrentSolution.parts.Where( part => part.type == PartTypeID.Beam )
		                              .OrderBy( part => part.timeSlot )
		                              .ToArray();
		foreach ( Part key in array )
		{
			// Rows missing from a beam's instructions read as None, so that beam idles.
			Instruction instruction = DictionaryLookup.TryGetAt( key.instructions, GetState().CurrentRow ).ValueOrDefault( Instruction.None );
			// Outputs and discards only queue here; FinishStep resolves them after motion and
			// bonding.
			if ( instruction == Instruction.Output || instruction == Instruction.Discard )
				GetState().PendingOutputs.Add( new InstructionRecord() { Beam = key, Command = instruction } );
		}
		foreach ( Part key in array )
		{
			Instruction instruction = DictionaryLookup.TryGetAt( key.instructions, GetState().CurrentRow ).ValueOrDefault( Instruction.None );
			if ( instruction == Instruction.Increase || instruction == Instruction.Decrease )
			{
				Hex id;
				if ( FindAtomAlong( GetPartHex( key ), key.dir ).TryGetValue( out id ) )
				{
					bool flag = instruction == Instruction.Increase;
					// An increase waits in PendingIncreases until FinishStep, while a decrease
					// lowers the charge at once and needs a charge above 0.
					if ( !GetState().MovingHexes.Contains( id ) && ( flag || GetChargeAt( id ) > 0 ) )
					{
						if ( flag )
						{
							GetState().PendingIncreases.Add( id );
							GetState().BondBreakHighlights.Add( new HexHighlight() { AtomHex = id, Direction = key.dir } );
						}
						else
						{
							ChangeCharge( id, -1 );
							GetState().BondFormHighlights.Add( new HexHighlight() { AtomHex = id, Direction = key.dir } );
						}
						GetState().PartActions[ key ] = new PartAction()
						{
							Kind = flag ? ActionKind.Increase : ActionKind.Decrease,
							To = id
						};
						PlayStepSound( flag ? Assets.GetSounds().Sound10 : Assets.GetSounds().Sound11 );
					}
				}
			}
			else if ( instruction == Instruction.Transfer )
			{
				Hex id1;
				// Transfer takes one charge from the first atom ahead and gives it to the next
				// atom beyond it; nothing happens when the first atom has no charge.
				if ( FindAtomAlong( GetPartHex( key ), key.dir ).TryGetValue( out id1 ) &&
				     !GetState().MovingHexes.Contains( id1 ) && GetChargeAt( id1 ) > 0 )
				{
					ChangeCharge( id1, -1 );
					GetState().BondFormHighlights.Add( new HexHighlight() { AtomHex = id1, Direction = key.dir } );
					Hex id2;
					if ( FindAtomAlong( id1, key.dir ).TryGetValue( out id2 ) )
					{
						if ( !GetState().MovingHexes.Contains( id2 ) )
						{
							GetState().PendingIncreases.Add( id2 );
							GetState().BondBreakHighlights.Add( new HexHighlight() { AtomHex = id2, Direction = key.dir } );
						}
					}
					else
					{
						// With no receiving atom, the token's end is walked to the first hex past
						// reach, so the charge leaves the board and is not added anywhere.
						id2 = id1;
						while ( IsWithinReach( id2 ) )
							id2 += key.dir.AsOffset();
					}
					GetState().PartActions[ key ] = new PartAction()
					{
						Kind = ActionKind.Transfer,
						From = id1,
						To = id2
					};
					PlayStepSound( Assets.GetSounds().Sound12 );
				}
			}
		}
		foreach ( Part key in array )
		{
			Instruction instruction = DictionaryLookup.TryGetAt( key.instructions, GetState().CurrentRow ).ValueOrDefault( Instruction.None );
			if ( instruction == Instruction.Pull || instruction == Instruction.Push )
			{
				Hex id;
				if ( FindAtomAlong( GetPartHex( key ), key.dir ).TryGetValue( out id ) )
				{
					Hex offset = key.dir.AsOffset();
					bool flag = instruction == Instruction.Pull;
					// Pull and push move the whole molecule one hex against or along the beam's
					// direction.
					HexSet hexSet = GetState().Board.GetMoleculeHexes( id );
					// A molecule sharing any hex with one already moving stays put, so the beam
					// with the lower timeSlot wins.
					if ( !hexSet.Overlaps( GetState().MovingHexes ) )
					{
						AddMotion( hexSet, new AtomMotion( flag ? -offset : offset ) );
						GetState().MovingHexes.AddRange( hexSet );
						GetState().PartActions[ key ] = new PartAction() { Kind = flag ? ActionKind.Pull : ActionKind.Push };
						foreach ( Hex hex in hexSet )
						{
							GetState().BondFormHighlights.Add( new HexHighlight()
							{
								AtomHex = hex,
								Direction = key.dir
							} );
						}
						PlayStepSound( flag ? Assets.GetSounds().Sound18 : Assets.GetSounds().Sound17 );
					}
				}
			}
			else if ( instruction == Instruction.RotateClockwise || instruction == Instruction.RotateCounterclockwise )
			{
				Hex id;
				if ( FindAtomAlong( GetPartHex( key ), key.dir ).TryGetValue( out id ) )
				{
					// Rotation pivots on the atom the beam points at, one step of HexRotation.
					HexRotation rotation = instruction == Instruction.RotateCounterclockwise
						                       ? HexRotation.R60.Negative()
						                       : HexRotation.R60;
					HexSet hexSet = GetState().Board.GetMoleculeHexes( id );
					if ( !hexSet.Overlaps( GetState().MovingHexes ) )
					{
						AddMotion( hexSet, new AtomMotion( id, rotation ) );
						GetState().MovingHexes.AddRange( hexSet );
						foreach ( Hex hex in hexSet )
						{
							GetState().BondFormHighlights.Add( new HexHighlight()
							{
								AtomHex = hex,
								Direction = key.dir
							} );
						}
						PlayStepSound( Assets.GetSounds().Sound19 );
					}
				}
			}
			else if ( instruction == Instruction.OrbitCounterclockwise || instruction == Instruction.OrbitClockwise )
			{
				// The ring list gives each hex an index. Orbit moves the beam to the next or
				// previous entry, wrapping around with Mod, for example from the last index to 0.
				List<Hex> list = Hex.EnumerateRing( Hex.Zero, OuterRingRadius ).ToList();
				_ = GetState().Board.Beams[ key.timeSlot ].Location;
				int index1 = list.IndexOf( GetPartHex( key ) );
				int num = instruction == Instruction.OrbitCounterclockwise ? -1 : 1;
				int index2 = Utility.Mod( index1 + num, list.Count );
				// The orbit is only recorded here; FinishStep moves the beam on the board after
				// the atoms land.
				GetState().PartActions[ key ] = new PartAction()
				{
					Kind = ActionKind.Orbit,
					From = key.pos,
					To = list[ index2 ]
				};
				PlayStepSound( instruction == Instruction.OrbitCounterclockwise ? Assets.GetSounds().Sound13 : Assets.GetSounds().Sound14 );
			}
		}
		// Collisions are found by sampling the planned motion at about 100 points, progress 0.00
		// to 0.99; the first hit is kept and its progress becomes Collision.Scale.
		Vector2 center = HexToScreen( Hex.Zero );
		Vector2[] ringPositions = Hex.EnumerateRing( Hex.Zero, OuterRingRadius ).Select( hex => HexToScreen( hex ) )
		                             .ToArray();
		bool collisionFound = false;
		for ( float progress = 0.0f; progress < 1f && !collisionFound; progress += 0.01f )
		{
			List<Tuple<Vector2, Hex>> tupleList = new List<Tuple<Vector2, Hex>>();
			foreach ( Atom atom in GetState().Board.Atoms )
				tupleList.Add( Tuple.Create( GetAtomPose( atom.Location, progress ).Position, atom.Location ) );
			for ( int index1 = 0; index1 < tupleList.Count && !collisionFound; ++index1 )
			{
				for ( int index2 = index1 + 1; index2 < tupleList.Count && !collisionFound; ++index2 )
				{
					Vector2 first = tupleList[ index1 ].Item1;
					Vector2 second = tupleList[ index2 ].Item1;
					// Any two atoms, moving or not, closer than CollisionDistance collide, and the
					// hit is marked at the midpoint between them.
					if ( Vector2.Distance( first, second ) < CollisionDistance )
					{
						GetState().Collision = new BoardSnapshot()
						{
							Scale = progress,
							Offset = 0.5f * ( first + second ),
							Cells = new Hex[ 2 ]
							        {
								        tupleList[ index1 ].Item2,
								        tupleList[ index2 ].Item2
							        }
						};
						Audio.Play( Assets.GetSounds().Sound09 );
						collisionFound = true;
					}
				}
			}
			for ( int index = 0; index < tupleList.Count && !collisionFound; ++index )
			{
				Vector2 atomPosition = tupleList[ index ].Item1;
				// Only atoms at least 170 pixels from the centre are tested against the outer ring
				// hexes.
				if ( Vector2.Distance( atomPosition, center ) >= 170f )
				{
					for ( int index2 = 0; index2 < ringPositions.Length && !collisionFound; ++index2 )
					{
						Vector2 ringPosition = ringPositions[ index2 ];
						if ( Vector2.Distance( atomPosition, ringPosition ) < CollisionDistance )
						{
							GetState().Collision = new BoardSnapshot()
							{
								Scale = progress,
								Offset = 0.5f * ( atomPosition + ringPosition ),
								Cells = new Hex[ 1 ]
								        {
									        tupleList[ index ].Item2
								        }
							};
							Audio.Play( Assets.GetSounds().Sound09 );
							collisionFound = true;
						}
					}
				}
			}
		}
		// Reports whether any beam ran an instruction other than Output or Discard in this row.
		bool flag1 = false;
		foreach ( Part part in array )
		{
			Instruction instruction = DictionaryLookup.TryGetAt( part.instructions, GetState().CurrentRow ).ValueOrDefault( Instruction.None );
			if ( instruction != Instruction.None && instruction != Instruction.Output && instruction != Instruction.Discard )
			{
				flag1 = true;
				break;
			}
		}
		return flag1;
	}
	#endregion
	#region FinishStep
	private void FinishStep()
	{
		// Deferred increases land first, clamped at valence, before bonds are settled.
		foreach ( Hex hex in GetState().PendingIncreases )
			ChangeCharge( hex, 1 );
		GetState().PendingIncreases.Clear();
		// Bonds are broken one order at a time until no atom uses more than its valence; each pass
		// collects every bond touching an overloaded atom.
		while ( true )
		{
			HashSet<Tuple<Bond, int>> tupleSet = new HashSet<Tuple<Bond, int>>();
			foreach ( Atom atom in GetState().Board.Atoms )
			{
				if ( GetState().Board.GetUsedValence( atom.Location ) > GetValence( atom.Element ) )
				{
					foreach ( Bond bond in GetState().Board.Bonds )
					{
						if ( bond.From == atom.Location || bond.To == atom.Location )
						{
							Atom otherAtom1 = GetState().Board.Atoms.Where( other => other.Location == bond.From ).First();
							Atom otherAtom2 = GetState().Board.Atoms.Where( other => other.Location == bond.To ).First();
							int num = GetBondPriority( otherAtom1.Element, otherAtom2.Element );
							tupleSet.Add( Tuple.Create( bond, num ) );
						}
					}
				}
			}
			if ( tupleSet.Count == 0 )
				break;
			// The bond broken first has the highest order, then the highest pair code, for example
			// C-O (14) before C-C (11), then the lowest break rank, then the smaller R and Q
			// coordinates as tie-breaks so the choice is deterministic.
			Tuple<Bond, int> weakest = tupleSet.OrderByDescending( t => t.Item1.Order )
			                                   .ThenByDescending( t => t.Item2 )
			                                   .ThenBy( t => GetBondBreakRank( t.Item1 ) )
			                                   .ThenBy( t => Math.Min( t.Item1.From.R, t.Item1.To.R ) )
			                                   .ThenBy( t => Math.Max( t.Item1.From.R, t.Item1.To.R ) )
			                                   .ThenBy( t => Math.Min( t.Item1.From.Q, t.Item1.To.Q ) )
			                                   .ThenBy( t => Math.Max( t.Item1.From.Q, t.Item1.To.Q ) )
			                                   .First();
			GetState().Board = GetState().Board.AdjustBond( weakest.Item1.From, weakest.Item1.To, -1 );
		}
		GetState().BondBreakHighlights.Clear();
		// Motions reach the board only now, after bonds were broken at the old positions, and the
		// form highlights follow their atoms to the new hexes.
		GetState().Board = GetState().Board.MapHexes( hex => GetMovedHex( hex ) );
		GetState().BondFormHighlights.ForEach( highlight => highlight.AtomHex = GetMovedHex( highlight.AtomHex ) );
		GetState().AtomMotions.Clear();

		GetState().MovingHexes.Clear();
		// Orbiting beams move after the atoms, so the outputs below look along each beam's new
		// position.
		foreach ( KeyValuePair<Part, PartAction> keyValuePair in m_state.PartActions )
		{
			Part key = keyValuePair.Key;
			PartAction action = keyValuePair.Value;
			if ( action.Kind == ActionKind.Orbit )
				GetState().Board = GetState().Board.WithBeamMoved( key.timeSlot, action.To );
		}
		GetState().PartActions.Clear();
		// The row advances before bonding and outputs; the wrap back to 0 happens at the end.
		++GetState().CurrentRow;
		// Bonds are formed one order at a time between adjacent atoms that both have spare
		// valence, up to triple bonds.
		while ( true )
		{
			HashSet<Tuple<Hex, Hex, int, int>> tupleSet = new HashSet<Tuple<Hex, Hex, int, int>>();
			foreach ( Atom atom in GetState().Board.Atoms )
			{
				if ( GetState().Board.GetUsedValence( atom.Location ) < GetValence( atom.Element ) )
				{
					foreach ( Atom atom2 in GetState().Board.Atoms )
					{
						if ( Hex.Distance( atom.Location, atom2.Location ) == 1 && GetState().Board.GetUsedValence( atom2.Location ) < GetValence( atom2.Element ) )
						{
							int num = Utility.FirstOrNone( GetState().Board.Bonds.Where( bond => bond.From == atom.Location && bond.To == atom2.Location || bond.From == atom2.Location && bond.To == atom.Location ) )
							                 .Map( bond => bond.Order ).ValueOrDefault( 0 );
							if ( num < 3 )
								tupleSet.Add( Tuple.Create( atom.Location, atom2.Location, num + 1, GetBondPriority( atom.Element, atom2.Element ) ) );
						}
					}
				}
			}
			if ( tupleSet.Count == 0 )
				break;
			// The lowest resulting order goes first, so free pairs get single bonds before any
			// bond is doubled; then the lowest pair code, then the highest form rank, then the
			// larger coordinates.
			Tuple<Hex, Hex, int, int> first = tupleSet.OrderBy( t => t.Item3 )
			                                          .ThenBy( t => t.Item4 )
			                                          .ThenByDescending( t => GetBondFormRank( t.Item1, t.Item2 ) )
			                                          .ThenByDescending( t => Math.Min( t.Item1.R, t.Item2.R ) )
			                                          .ThenByDescending( t => Math.Max( t.Item1.R, t.Item2.R ) )
			                                          .ThenByDescending( t => Math.Min( t.Item1.Q, t.Item2.Q ) )
			                                          .ThenByDescending( t => Math.Max( t.Item1.Q, t.Item2.Q ) )
			                                          .First();
			GetState().Board = GetState().Board.AdjustBond( first.Item1, first.Item2, 1 );
		}
		GetState().BondFormHighlights.Clear();
		// Each molecule is handled once per step: a second output or discard aimed at an already
		// consumed molecule is ignored.
		HexSet handled = new HexSet();
		foreach ( InstructionRecord record in GetState().PendingOutputs )
		{
			Hex id;
			if ( FindAtomAlong( GetPartHex( record.Beam ), record.Beam.dir ).TryGetValue( out id ) )
			{
				HexSet molecule = GetState().Board.GetMoleculeHexes( id );
				Instruction instruction = record.Command;
				if ( !molecule.Overlaps( handled ) )
				{
					if ( instruction == Instruction.Output )
					{
						AtomSoup atomSoup = GetState().Board.Subset( molecule );
						// The molecule is compared with the puzzle's target up to translation and
						// rotation.
						if ( IsSameMolecule( PuzzleRegistry.GetDefinition( CurrentSolution.GetPuzzleId() ).target, atomSoup ) )
						{
							++GetState().ProductsMade;
							GameLogic.Instance.OnCorrectProduct();
							GetState().PartActions[ record.Beam ] = new PartAction() { Kind = ActionKind.Output };
							// The chime restarts for each correct product: one still playing is
							// faded out before the new one starts.
							using ( AudioBatch audioBatch = AudioBatchFactory.Begin() )
							{
								if ( m_glassChimeLoop.HasValue() && audioBatch.IsVoiceActive( m_glassChimeLoop.Value() ) )
								{
									audioBatch.FadeOut( m_glassChimeLoop.Value(), 0.01f );
									m_glassChimeLoop = MaybeHelper.None;
								}
							}
							m_glassChimeLoop = Audio.Play( Assets.GetSounds().Sound20, false, 0.0f );
						}
						else
						{
							// A wrong product pauses the run and is marked for drawing; it is
							// still consumed below.
							GetState().WrongProduct = atomSoup;
							m_stage = PhaseKind.Paused;
							Audio.Play( Assets.GetSounds().Sound09 );
						}
					}
					else
						PlayStepSound( Assets.GetSounds().Sound23 );
					// Consumed atoms stay on the board for the fade-out and are removed by
					// RemoveConsumed.
					GetState().ConsumedHexes.AddRange( molecule );
					handled.AddRange( molecule );
				}
			}
		}
		GetState().PendingOutputs.Clear();
		// Reaching MoveBudget correct products pauses the run and shows the result screen with the
		// cycle, part and instruction counts.
		if ( GetState().ProductsMade >= MoveBudget )
		{
			m_stage = PhaseKind.Paused;
			ScreenStack.Push( new ResultScreen( this, GetState().CycleCount, CurrentSolution.CountValidParts(), CurrentSolution.TotalInstructionCount(), true ) );
			Log.LogInfo( StringTable.dab( -320498088 ) );
		}
		// Program length is the last used row plus one, so with instructions up to row 4 the row
		// returns to 0 after row 4 runs.
		if ( GetState().CurrentRow == GetProgramLength() )
			GetState().CurrentRow = 0;
	}
	#endregion
	#region RemoveConsumed
	private void RemoveConsumed()
	{
		// Clearing PartActions here also ends the output blink started in FinishStep.
		GetState().Board = GetState().Board.Without( GetState().ConsumedHexes );
		GetState().ConsumedHexes.Clear();
		GetState().PartActions.Clear();
	}
	#endregion
	#region GetMovedHex
	private Hex GetMovedHex( Hex hex )
	{
		// Rotates around the pivot first and then adds the offset, the same order GetAtomPose
		// animates.
		if ( GetState().AtomMotions.TryGetValue( hex, out AtomMotion motion ) )
			return hex.RotatedAround( motion.Pivot, motion.Rotation ) + motion.Offset;
		return hex;
	}
	#endregion
	#region PlayStepSound
	private void PlayStepSound( Sound sound )
	{
		// Fast and Step runs play no per-instruction sounds; collisions and outputs call
		// Audio.Play directly and still sound.
		if ( m_solvingSpeed != SpeedMode.Normal && m_solvingSpeed != SpeedMode.Slow )
			return;
		Audio.Play( sound );
	}
	#endregion
	#region GetBondPriority
	/// <summary>
	/// Combines both elements' ranks into one order-free code, smaller rank times ten plus larger:
	/// carbon (1) with oxygen (4) gives 14 either way round.
	/// </summary>
	private int GetBondPriority( AtomType first, AtomType second )
	{
		Func<AtomType, int> _ = h =>
		{
			switch ( h )
			{
				case AtomType.Carbon:
					return 1;
				case AtomType.Nitrogen:
					return 2;
				case AtomType.Phosphorus:
					return 3;
				case AtomType.Oxygen:
					return 4;
				case AtomType.Sulfur:
					return 5;
				case AtomType.Fluorine:
					return 6;
				case AtomType.Chlorine:
					return 7;
				default:
					throw new UnknownCaseException();
			}
		};
		int num1 = _(first);
		int num2 = _(second);
		int num3 = Math.Min(num1, num2);
		int num4 = Math.Max(num1, num2);
		return num3 * 10 + num4;
	}
	#endregion
	#region SpawnInputs
	/// <summary>
	/// Places each input's molecule at its hex and rotation unless any of its atoms would land on
	/// an occupied hex, in which case that input is skipped this cycle; returns whether any input
	/// fitted.
	/// </summary>
	private bool SpawnInputs( InputSpawnMode mode )
	{
		bool flag = false;
		foreach ( Part sourcePart in CurrentSolution.parts.Where( part => part.type == PartTypeID.Input ) )
		{
			AtomSoup atomSoup = GetPrecursorSoup( sourcePart ).AtHex( sourcePart.dir, GetPartHex( sourcePart ) );
			bool flag1 = false;
			foreach ( Atom atom in atomSoup.Atoms )
			{
				Atom currentAtom = atom;
				if ( GetState().Board.Atoms.Any( other => other.Location == currentAtom.Location ) )
				{
					flag1 = true;
					break;
				}
			}
			if ( !flag1 )
			{
				flag = true;
				// The mode values read like bit flags, 3 being 1 and 2 together, but these checks
				// compare by equality.
				if ( mode == InputSpawnMode.Spawn || mode == InputSpawnMode.SpawnAndMark )
					GetState().Board = GetState().Board.WithAdded( atomSoup );
				if ( mode == InputSpawnMode.MarkOnly || mode == InputSpawnMode.SpawnAndMark )
					GetState().SpawningHexes.AddRange( atomSoup.GetAtomHexes() );
			}
		}
		return flag;
	}
	#endregion
	#region GetPhaseProgress
	public float GetPhaseProgress()
	{
		// Only the motion phase animates positions; during the fades atoms rest at progress 0.
		if ( GetState().StepPhase != ModeKind.Motion )
			return 0.0f;
		return GetState().PhaseProgress;
	}
	#endregion
	#region Stop
	public void Stop() => m_stage = PhaseKind.Stopped;
	#endregion
	#region StartStepped
	public void StartStepped()
	{
		m_stage = PhaseKind.Running;
		m_solvingSpeed = SpeedMode.Step;
	}
	#endregion
	#region Resume
	public void Resume() => m_stage = PhaseKind.Paused;
	#endregion
	#region StartRunning
	public void StartRunning()
	{
		m_stage = PhaseKind.Running;
		m_solvingSpeed = SpeedMode.Fast;
	}
	#endregion
	#region IsWithinReach
	private static bool IsWithinReach( Hex hex ) => Hex.Distance( Hex.Zero, hex ) <= MaxReachRadius;
	#endregion
	#region IsOnOuterRing
	private static bool IsOnOuterRing( Hex hex ) => Hex.Distance( Hex.Zero, hex ) == OuterRingRadius;
	#endregion
	#region GetPartHexes
	private HexSet GetPartHexes( Part part ) => GetPartHexesAt( part, GetPartHex( part ) );
	#endregion
	#region GetPartHexesAt
	/// <summary>
	/// Inputs cover their molecule's hexes and other parts the single hex (0,0); each hex is
	/// rotated by the part's direction and then moved to origin.
	/// </summary>
	private HexSet GetPartHexesAt( Part part, Hex origin )
	{
		HexSet hexSet;
		if ( part.type == PartTypeID.Input )
			hexSet = GetPrecursorSoup( part ).GetAtomHexes();
		else
			hexSet = new Hex( 0, 0 ).ToHexSet();
		return HexSetFactory.Create( hexSet.Select( hex => hex.Rotated( part.dir ) + origin ) );
	}
	#endregion
	#region BeginPlacement
	public void BeginPlacement( PrecursorID precursor, HexRotation rotation, Vector2 position )
	{
		// The new input gets the next timeSlot among inputs, for example 2 when two inputs exist;
		// it is held, not added, until a drop fits.
		PartTypeID partTypeID = PartTypeID.Input;
		Part part = new Part()
		{
			type = partTypeID,
			timeSlot = CurrentSolution.parts.Where( other => other.type == partTypeID ).Count(),
			precursor = precursor,
			dir = rotation
		};
		m_placerTransition = PlacementState.Hold( part, false, rotation, position );
		m_placementStarted = true;
	}
	#endregion
	#region GetPrecursorSoup
	private AtomSoup GetPrecursorSoup( Part part )
	{
		if ( part.type != PartTypeID.Input )
			throw new DebugAbortException( StringTable.dab(-320498071) );
		return LevelData.ForPrecursor( part.precursor.Value() ).molecule;
	}
	#endregion
	#region GetPartHex
	private Hex GetPartHex( Part part )
	{
		// Beams are looked up in the run board by timeSlot, so they follow orbits; other parts use
		// their stored pos.
		if ( part.type != PartTypeID.Beam )
			return part.pos;
		return GetState().Board.Beams[ part.timeSlot ].Location;
	}
	#endregion
	#region GetPartTargetHex
	private Hex GetPartTargetHex( Part part )
	{
		// During an orbit this is the ring hex the beam is heading for; otherwise it is the beam's
		// current hex.
		foreach ( PartAction action in DictionaryLookup.TryGetValue( GetState().PartActions, part ) ) {
			if ( action.Kind == ActionKind.Orbit ) {
				return action.To;
			}
		}
		return GetPartHex( part );
	}
	#endregion
	#region GetProgramLength
	private int GetProgramLength()
	{
		// Scans every part, not only beams; with no instructions at all the length is 1, so the
		// row stays at 0.
		int num = 0;
		foreach ( Part part in CurrentSolution.parts )
		{
			for ( int index = 0; index < part.instructions.Length; ++index )
			{
				if ( part.instructions[ index ] != Instruction.None )
					num = Math.Max( num, index );
			}
		}
		return num + 1;
	}
	#endregion
	#region GetChargeAt
	/// <summary>
	/// Sums the charge of atoms on the hex, giving 0 for an empty hex.
	/// </summary>
	private int GetChargeAt( Hex hex ) => GetState().Board.Atoms.Where( atom => atom.Location == hex ).Sum( atom => atom.Charge );
	#endregion
	#region ChangeCharge
	private void ChangeCharge( Hex hex, int delta )
	{
		// Charge is clamped to 0..valence: an oxygen at charge 2 stays at 2 after +1.
		GetState().Board = GetState().Board.ChangedAt( hex.ToHexSet(), atom => new Atom( atom.Location, atom.Element, Utility.ClampInt( atom.Charge + delta, 0, GetValence( atom.Element ) ) ),
			bond => bond );
	}
	#endregion
	#region GetInstructionTexture
	public static Texture GetInstructionTexture( Instruction instruction )
	{
		// None, Undo and Hint have no texture and reach the throw; UpdateGrid only asks for cells
		// that are not None.
		switch ( instruction )
		{
			case Instruction.OrbitCounterclockwise:
				return Assets.Textures().cxw.cyf;
			case Instruction.OrbitClockwise:
				return Assets.Textures().cxw.cyg;
			case Instruction.Push:
				return Assets.Textures().cxw.cyj;
			case Instruction.Pull:
				return Assets.Textures().cxw.cyi;
			case Instruction.RotateClockwise:
				return Assets.Textures().cxw.cyl;
			case Instruction.RotateCounterclockwise:
				return Assets.Textures().cxw.cym;
			case Instruction.Increase:
				return Assets.Textures().cxw.cyc;
			case Instruction.Decrease:
				return Assets.Textures().cxw.cyk;
			case Instruction.Transfer:
				return Assets.Textures().cxw.cyd;
			case Instruction.Discard:
				return Assets.Textures().cxw.cye;
			case Instruction.Output:
				return Assets.Textures().cxw.cyh;
			default:
				throw new UnknownCaseException();
		}
	}
	#endregion
	#region GetInstructionColor
	private static Color GetInstructionColor( Instruction instruction ) => Color.Gray( instruction == Instruction.None ? 40 : 200 );
	#endregion
	#region GetInstructionName
	public static string GetInstructionName( Instruction instruction )
	{
		// Each clockwise and counterclockwise pair shares one name entry.
		switch ( instruction )
		{
			case Instruction.OrbitCounterclockwise:
				return StringTable.dab( -320498009 );
			case Instruction.OrbitClockwise:
				return StringTable.dab( -320498009 );
			case Instruction.Push:
				return StringTable.dab( -320497997 );
			case Instruction.Pull:
				return StringTable.dab( -320497971 );
			case Instruction.RotateClockwise:
				return StringTable.dab( -320497953 );
			case Instruction.RotateCounterclockwise:
				return StringTable.dab( -320497953 );
			case Instruction.Increase:
				return StringTable.dab( -320497941 );
			case Instruction.Decrease:
				return StringTable.dab( -320497926 );
			case Instruction.Transfer:
				return StringTable.dab( -320498410 );
			case Instruction.Discard:
				return StringTable.dab( -320498397 );
			case Instruction.Output:
				return StringTable.dab( -320498372 );
			default:
				throw new UnknownCaseException();
		}
	}
	#endregion
	#region GetInstructionKey
	public static Key GetInstructionKey(Instruction instruction)
	{
		// The layout is read from settings on every call, so a change applies on the next frame;
		// Qwerty and Qwertz use the same keys, and an instruction with no key for the layout, such
		// as None, falls through to the throw.
		switch (GameLogic.Instance.Settings.ControlMode.ReadValue())
		{
			case KeyboardLayout.Qwerty:
				switch (instruction)
				{
					case Instruction.OrbitCounterclockwise:
						return Key.a;
					case Instruction.OrbitClockwise:
						return Key.d;
					case Instruction.Push:
						return Key.w;
					case Instruction.Pull:
						return Key.s;
					case Instruction.RotateClockwise:
						return Key.q;
					case Instruction.RotateCounterclockwise:
						return Key.e;
					case Instruction.Increase:
						return Key.r;
					case Instruction.Decrease:
						return Key.f;
					case Instruction.Transfer:
						return Key.v;
					case Instruction.Discard:
						return Key.x;
					case Instruction.Output:
						return Key.c;
					case Instruction.Undo:
						return Key.z;
					case Instruction.Hint:
						return Key.h;
				}
				break;
			case KeyboardLayout.Qwertz:
				switch (instruction)
				{
					case Instruction.OrbitCounterclockwise:
						return Key.a;
					case Instruction.OrbitClockwise:
						return Key.d;
					case Instruction.Push:
						return Key.w;
					case Instruction.Pull:
						return Key.s;
					case Instruction.RotateClockwise:
						return Key.q;
					case Instruction.RotateCounterclockwise:
						return Key.e;
					case Instruction.Increase:
						return Key.r;
					case Instruction.Decrease:
						return Key.f;
					case Instruction.Transfer:
						return Key.v;
					case Instruction.Discard:
						return Key.x;
					case Instruction.Output:
						return Key.c;
					case Instruction.Undo:
						return Key.z;
					case Instruction.Hint:
						return Key.h;
				}
				break;
			case KeyboardLayout.Azerty:
				switch (instruction)
				{
					case Instruction.OrbitCounterclockwise:
						return Key.q;
					case Instruction.OrbitClockwise:
						return Key.d;
					case Instruction.Push:
						return Key.z;
					case Instruction.Pull:
						return Key.s;
					case Instruction.RotateClockwise:
						return Key.a;
					case Instruction.RotateCounterclockwise:
						return Key.e;
					case Instruction.Increase:
						return Key.r;
					case Instruction.Decrease:
						return Key.f;
					case Instruction.Transfer:
						return Key.v;
					case Instruction.Discard:
						return Key.x;
					case Instruction.Output:
						return Key.c;
					case Instruction.Undo:
						return Key.w;
					case Instruction.Hint:
						return Key.h;
				}
				break;
			case KeyboardLayout.Dvorak:
				switch (instruction)
				{
					case Instruction.OrbitCounterclockwise:
						return Key.a;
					case Instruction.OrbitClockwise:
						return Key.e;
					case Instruction.Push:
						return Key.COMMA;
					case Instruction.Pull:
						return Key.o;
					case Instruction.RotateClockwise:
						return Key.QUOTE;
					case Instruction.RotateCounterclockwise:
						return Key.PERIOD;
					case Instruction.Increase:
						return Key.p;
					case Instruction.Decrease:
						return Key.u;
					case Instruction.Transfer:
						return Key.k;
					case Instruction.Discard:
						return Key.q;
					case Instruction.Output:
						return Key.j;
					case Instruction.Undo:
						return Key.SEMICOLON;
					case Instruction.Hint:
						return Key.h;
				}
				break;
			case KeyboardLayout.Colemak:
				switch (instruction)
				{
					case Instruction.OrbitCounterclockwise:
						return Key.a;
					case Instruction.OrbitClockwise:
						return Key.s;
					case Instruction.Push:
						return Key.w;
					case Instruction.Pull:
						return Key.r;
					case Instruction.RotateClockwise:
						return Key.q;
					case Instruction.RotateCounterclockwise:
						return Key.f;
					case Instruction.Increase:
						return Key.p;
					case Instruction.Decrease:
						return Key.t;
					case Instruction.Transfer:
						return Key.v;
					case Instruction.Discard:
						return Key.x;
					case Instruction.Output:
						return Key.c;
					case Instruction.Undo:
						return Key.z;
					case Instruction.Hint:
						return Key.h;
				}
				break;
			case KeyboardLayout.Numpad:
				switch (instruction)
				{
					case Instruction.OrbitCounterclockwise:
						return Key.KP_4;
					case Instruction.OrbitClockwise:
						return Key.KP_6;
					case Instruction.Push:
						return Key.KP_8;
					case Instruction.Pull:
						return Key.KP_5;
					case Instruction.RotateClockwise:
						return Key.KP_7;
					case Instruction.RotateCounterclockwise:
						return Key.KP_9;
					case Instruction.Increase:
						return Key.KP_PLUS;
					case Instruction.Decrease:
						return Key.KP_MINUS;
					case Instruction.Transfer:
						return Key.KP_3;
					case Instruction.Discard:
						return Key.KP_1;
					case Instruction.Output:
						return Key.KP_2;
					case Instruction.Undo:
						return Key.KP_ENTER;
					case Instruction.Hint:
						return Key.KP_0;
				}
				break;
		}
		throw new UnknownCaseException();
	}
	#endregion
	#region GetKeyLabel
	public static string GetKeyLabel( Key key )
	{
		// Punctuation and keypad keys use table labels; any other key shows its enum name in upper
		// case, so Key.a shows as A.
		switch ( key )
		{
			case Key.QUOTE:
				return StringTable.dab( -320498360 );
			case Key.COMMA:
				return StringTable.dab( -320489066 );
			case Key.PERIOD:
				return StringTable.dab( -320498352 );
			case Key.KP_1:
				return StringTable.dab( -320511499 );
			case Key.KP_2:
				return StringTable.dab( -320498344 );
			case Key.KP_3:
				return StringTable.dab( -320498336 );
			case Key.KP_4:
				return StringTable.dab( -320498328 );
			case Key.KP_5:
				return StringTable.dab( -320498320 );
			case Key.KP_6:
				return StringTable.dab( -320498312 );
			case Key.KP_7:
				return StringTable.dab( -320498304 );
			case Key.KP_8:
				return StringTable.dab( -320498296 );
			case Key.KP_9:
				return StringTable.dab( -320498288 );
			case Key.KP_PLUS:
				return StringTable.dab( -320498280 );
			case Key.KP_MINUS:
				return StringTable.dab( -320498272 );
			default:
				return key.ToString().ToUpper();
		}
	}
	#endregion
	#region GetValence
	public static int GetValence( AtomType atomType )
	{
		// Used both as the bonding limit in FinishStep and as the charge ceiling in ChangeCharge.
		switch ( atomType )
		{
			case AtomType.Carbon:
				return 4;
			case AtomType.Nitrogen:
				return 3;
			case AtomType.Oxygen:
				return 2;
			case AtomType.Sulfur:
				return 6;
			case AtomType.Chlorine:
				return 1;
			case AtomType.Phosphorus:
				return 5;
			case AtomType.Fluorine:
				return 1;
			default:
				throw new UnknownCaseException();
		}
	}
	#endregion
	#region IsSameMolecule
	private static bool IsSameMolecule( AtomSoup expected, AtomSoup actual )
	{
		// Atom and bond counts are compared first as a cheap reject.
		if ( expected.Atoms.Count != actual.Atoms.Count || expected.Bonds.Count != actual.Bonds.Count )
			return false;
		// Normalizes by moving the atom with the smallest R, then Q, to hex zero.
		Func<AtomSoup, AtomSoup> _ = h =>
		{
			Hex hex = h.Atoms.OrderBy( atom => atom.Location.R )
			               .ThenBy( atom => atom.Location.Q ).First().Location;
			return h.AtHex( HexRotation.R0, -hex );
		};
		AtomSoup normalized = _( expected );
		// The actual molecule is tried in all six rotations; mirror images are not tried.
		for ( int index = 0; index < 6; ++index )
		{
			AtomSoup atomSoup = _( actual.AtHex( new HexRotation( index ), Hex.Zero ) );
			if ( normalized.SameAs( atomSoup ) )
				return true;
		}
		return false;
	}
	#endregion
	#region GetStepDuration
	private float GetStepDuration()
	{
		switch ( m_solvingSpeed )
		{
			case SpeedMode.Normal:
				return NormalStepDuration;
			case SpeedMode.Slow:
				return SlowStepDuration;
			case SpeedMode.Fast:
				return FastStepDuration;
			case SpeedMode.Step:
				return SingleStepDuration;
			default:
				throw new UnknownCaseException();
		}
	}
	#endregion
	#region AddMotion
	private void AddMotion( IEnumerable<Hex> hexes, AtomMotion motion )
	{
		foreach ( Hex key in hexes )
		{
			// A hex takes one motion per step; BeginStep checks MovingHexes before adding, so two
			// beams cannot claim the same molecule without this throw.
			if ( GetState().AtomMotions.ContainsKey( key ) )
				throw new DebugAbortException( StringTable.dab( -320498264 ) );
			GetState().AtomMotions.Add( key, motion );
		}
	}
	#endregion
	#region GetBeams
	private Part[] GetBeams()
	{
		// Includes the held part and sorts beams by timeSlot, so the array index is the grid
		// column.
		Part[] array = CurrentSolution.parts.Concat( GetPlacedPart() )
		                              .Where( part => part.type == PartTypeID.Beam )
		                              .OrderBy( part => part.timeSlot )
		                              .ToArray();
		if ( array.Length != BeamCount )
			throw new DebugAbortException( StringTable.dab( -320498216 ) + array.Length );
		return array;
	}
	#endregion
	#region GetInstructionAt
	/// <summary>
	/// Column X is the X-th beam in timeSlot order.
	/// </summary>
	private Instruction GetInstructionAt( Index2 cell ) => GetBeams()[cell.X].instructions[cell.Y];
	#endregion
	#region SetInstructionAt
	private void SetInstructionAt( Index2 cell, Instruction instruction ) => GetBeams()[cell.X].instructions[cell.Y] = instruction;
	#endregion
	#region GetPlacedPart
	private Maybe<Part> GetPlacedPart()
	{
		if (m_placerTransition.IsHolding())
			return m_placerTransition.GetPlacing().HeldPart;
		return MaybeHelper.None;
	}
	#endregion
	#region GetCellBounds
	/// <summary>
	/// Cell (2,3) starts at (60,433) and spans 19 by 17 pixels.
	/// </summary>
	private static Bounds2 GetCellBounds( Index2 cell ) => Bounds2.WithSize( CellGridOrigin + CellGridStep * cell.ToVector2(), CellSize );
	#endregion
	#region GetCellAt
	private static Maybe<Index2> GetCellAt( Vector2 position )
	{
		// The raw cell is then checked against its bounds, so the 4-pixel gaps between cells hit
		// nothing.
		Index2 cell = GetRawCell( position );
		if ( IsValidCell( cell ) && GetCellBounds( cell ).Contains( position ) )
			return cell;
		return MaybeHelper.None;
	}
	#endregion
	#region GetClampedCell
	private static Index2 GetClampedCell( Vector2 position )
	{
		// Clamping lets a drag past the grid edge select the edge cells.
		Index2 index2 = GetRawCell( position );
		return new Index2( Utility.ClampInt( index2.X, 0, BeamCount - 1 ), Utility.ClampInt( index2.Y, 0, Part.InstructionCount - 1 ) );
	}
	#endregion
	#region GetRawCell
	private static Index2 GetRawCell( Vector2 position )
	{
		// Point (65,440) gives X = floor(51/23) = 2 and Y = floor(-56/-21) + 1 = 2 + 1 = 3, cell
		// (2,3); the negative row step makes floor land one row low inside a cell, hence the +1.
		int X = (int)Math.Floor( (double)( ( position.X - CellGridOrigin.X ) / CellGridStep.X ) );
		int Y = (int)Math.Floor( (double)( ( position.Y - CellGridOrigin.Y ) / CellGridStep.Y ) ) + 1;
		return new Index2( X, Y );
	}
	#endregion
	#region IsValidCell
	private static bool IsValidCell( Index2 cell ) => cell.X >= 0 && cell.X < BeamCount && ( cell.Y >= 0 && cell.Y < Part.InstructionCount );
	#endregion
	#region GetSelectionBounds
	private Bounds2 GetSelectionBounds()
	{
		if ( m_placerTransition.IsSelecting() )
		{
			Vector2 start = m_placerTransition.GetSelecting().con;
			Vector2 mouse = InputState.GetMouseWorldPosition();
			mouse.X = Math.Min( mouse.X, MaxSelectionX );
			return Bounds2.WithCorners( start, mouse );
		}
		return Bounds2.Empty;
	}
	#endregion
	#region GetSelectionRange
	private Range2 GetSelectionRange()
	{
		if ( m_placerTransition.IsSelecting() )
		{
			Bounds2 bounds2 = GetSelectionBounds();
			Index2 topLeft = GetClampedCell( bounds2.TopLeft );
			Index2 bottomRight = GetClampedCell( bounds2.BottomRight );
			// Adding one makes the end exclusive, so a drag within one cell selects that single
			// cell.
			return new Range2( topLeft, bottomRight + new Index2( 1, 1 ) );
		}
		return Range2.Empty;
	}
	#endregion
	#region PasteInstructions
	private void PasteInstructions( Dictionary<Index2, Instruction> instructions, Index2 origin )
	{
		foreach ( KeyValuePair<Index2, Instruction> keyValuePair in instructions )
		{
			Index2 key = keyValuePair.Key;
			Instruction instruction = keyValuePair.Value;
			Index2 cell = key + origin;
			SetInstructionAt( cell, instruction );
		}
	}
	#endregion
	#region GetCurrentAtomPose
	private AtomPose GetCurrentAtomPose( Hex hex ) => GetAtomPose( hex, GetPhaseProgress() );
	#endregion
	#region GetCurrentOpacity
	private float GetCurrentOpacity( Hex hex ) => GetHexOpacity( hex );
	#endregion
	#region GetBeamHex
	private Hex GetBeamHex( Part part ) => GetPartHex( part );
	#endregion
	#region GetBondBreakRank
	/// <summary>
	/// Scores a bond by how far round it lies from the side of a highlighted endpoint that faces
	/// its beam, the opposite of the beam's direction, counting turns 0 to 5. With a beam direction
	/// of 0 turns the facing side is 3, and a bond toward turn 4 ranks 1. The lowest over all
	/// highlights is kept; a bond with no highlighted end ranks int.MaxValue.
	/// </summary>
	private int GetBondBreakRank( Bond bond )
	{
		int num1 = int.MaxValue;
		for ( int index1 = 0; index1 < 2; ++index1 )
		{
			Hex hex1 = index1 == 0 ? bond.From : bond.To;
			Hex hex2 = index1 == 0 ? bond.To : bond.From;
			foreach ( HexHighlight highlight in GetState().BondBreakHighlights )
			{
				if ( highlight.AtomHex == hex1 )
				{
					HexRotation hexRotation1 = highlight.Direction.Opposite();
					HexRotation hexRotation2 = HexRotation.FromOffset( hex2 - hex1 );
					for ( int index2 = 0; index2 < 6; ++index2 )
					{
						if ( Utility.Mod( hexRotation1.GetNumberOfTurns() + index2, 6 ) ==
						     Utility.Mod( hexRotation2.GetNumberOfTurns(), 6 ) )
						{
							num1 = Math.Min( num1, index2 );
							break;
						}
					}
				}
			}
		}
		return num1;
	}
	#endregion
	#region GetBondFormRank
	/// <summary>
	/// Counts turns the same way as GetBondBreakRank but over the form highlights, stored as 5
	/// minus the count: a count of 1 gives 4, and FinishStep sorts this descending.
	/// </summary>
	private int GetBondFormRank( Hex first, Hex second )
	{
		int num1 = int.MaxValue;
		for ( int index1 = 0; index1 < 2; ++index1 )
		{
			Hex hex1 = index1 == 0 ? first : second;
			Hex hex2 = index1 == 0 ? second : first;
			foreach ( HexHighlight highlight in GetState().BondFormHighlights )
			{
				if ( highlight.AtomHex == hex1 )
				{
					HexRotation hexRotation1 = highlight.Direction.Opposite();
					HexRotation hexRotation2 = HexRotation.FromOffset( hex2 - hex1 );
					for ( int index2 = 0; index2 < 6; ++index2 )
					{
						if ( Utility.Mod( hexRotation1.GetNumberOfTurns() + index2, 6 ) ==
						     Utility.Mod( hexRotation2.GetNumberOfTurns(), 6 ) )
						{
							num1 = Math.Min( num1, 5 - index2 );
							break;
						}
					}
				}
			}
		}
		return num1;
	}
	#endregion

	///////////////
	// NESTED ENUMS //
	///////////////
	#region InputSpawnMode
	private enum InputSpawnMode
	{
		/// <summary>
		/// MarkOnly adds fade-in marks without atoms, Spawn adds atoms without marks, and
		/// SpawnAndMark does both, as used at the start of each cycle.
		/// </summary>
		MarkOnly = 1,
		Spawn = 2,
		SpawnAndMark = 3
	}
	#endregion
}
