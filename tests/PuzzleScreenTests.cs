/*
 * Builds small solutions for the first puzzle, runs them on a PuzzleScreen by calling Update
 * directly, and checks atoms, bonds, collisions, products and editor actions. Each Step is a
 * one-second Update, far longer than a run step, so it ends exactly one phase; three Steps make
 * one instruction step. Editor tests instead go through TestGame frames with clicks and keys.
 */
using System.Linq;
using KomponentIII;
using Xunit;

public class PuzzleScreenTests
{
	/// <summary>
	/// The first puzzle with two waters on the middle row, between the beams that face each
	/// other there: beam 0 from the left and beam 3 from the right.
	/// </summary>
	static Solution TwoWaters(int leftQ, int rightQ)
	{
		Solution solution = Solution.Create(PuzzleID.HydrogenPeroxide, true);
		solution.parts.Add(new Part { type = PartTypeID.Input, pos = new Hex(leftQ, 0), dir = HexRotation.R0, precursor = PrecursorID.Water, timeSlot = 0 });
		solution.parts.Add(new Part { type = PartTypeID.Input, pos = new Hex(rightQ, 0), dir = HexRotation.R0, precursor = PrecursorID.Water, timeSlot = 1 });
		return solution;
	}

	static Part Beam(Solution solution, int slot)
	{
		// Single throws unless exactly one beam has that time slot, so the solution must come from
		// Solution.Create with its beams.
		return solution.parts.Single(part => part.type == PartTypeID.Beam && part.timeSlot == slot);
	}

	/// <summary>
	/// Runs with a step far shorter than the frame, so each Update ends one phase: the first
	/// begins a step, the second finishes it, the third takes products away and spawns inputs.
	/// </summary>
	static PuzzleScreen Run(Solution solution)
	{
		PuzzleScreen screen = new PuzzleScreen(solution, false);
		ScreenStack.Push(screen);
		screen.StartRunning();
		return screen;
	}

	static void Step(PuzzleScreen screen)
	{
		// Update draws, so the window must be the canvas target first and the batch is flushed
		// afterwards.
		Canvas.UseTarget(GameLogic.Instance.Window);
		screen.Update(1f);
		Canvas.Flush();
	}

	static Atom AtomAt(PuzzleScreen screen, int q, int r)
	{
		// Throws if the hex holds no atom or more than one.
		return screen.GetState().Board.Atoms.Single(atom => atom.Location == new Hex(q, r));
	}

	[Fact]
	public void APushMovesAMoleculeOneHex()
	{
		TestGame.Start();
		Solution solution = TwoWaters(-3, 3);
		Beam(solution, 0).instructions[0] = Instruction.Push;
		PuzzleScreen screen = Run(solution);
		// The push begins in the first phase and ends in the second, with the oxygen at Q -2 and
		// its old hex empty.
		Step(screen);
		Step(screen);
		Assert.Equal(AtomType.Oxygen, AtomAt(screen, -2, 0).Element);
		Assert.DoesNotContain(screen.GetState().Board.Atoms, atom => atom.Location == new Hex(-3, 0));
	}

	[Fact]
	public void ChargeFallsAtOnceRisesAtTheStepsEndAndBondsFormThenBreak()
	{
		TestGame.Start();
		Solution solution = TwoWaters(-1, 0);
		Beam(solution, 0).instructions[0] = Instruction.Decrease;
		Beam(solution, 3).instructions[0] = Instruction.Decrease;
		Beam(solution, 0).instructions[1] = Instruction.Increase;
		PuzzleScreen screen = Run(solution);
		// Phase 1 drops the left charge to 1 at once; phase 2 ends the step and bonds the
		// neighbours; phase 4 begins the Increase with the charge still 1; phase 5 ends it,
		// raising the charge to 2 and breaking the bond.
		Step(screen);
		Assert.Equal(1, AtomAt(screen, -1, 0).Charge);
		Assert.Empty(screen.GetState().Board.Bonds);
		Step(screen);
		Bond bond = screen.GetState().Board.Bonds.Single();
		Assert.True(bond.Joins(new Hex(-1, 0), new Hex(0, 0)));
		Assert.Equal(1, bond.Order);
		Step(screen);
		Step(screen);
		Assert.Equal(1, AtomAt(screen, -1, 0).Charge);
		Step(screen);
		Assert.Equal(2, AtomAt(screen, -1, 0).Charge);
		Assert.Empty(screen.GetState().Board.Bonds);
	}

	[Fact]
	public void AtomsThatMeetStopTheRunWithACollision()
	{
		TestGame.Start();
		Solution solution = TwoWaters(-2, 0);
		Beam(solution, 0).instructions[0] = Instruction.Push;
		Beam(solution, 3).instructions[0] = Instruction.Push;
		PuzzleScreen screen = Run(solution);
		// Both molecules pushed toward the hex between them collide in the first phase; the
		// collision lists their starting hexes.
		Step(screen);
		BoardSnapshot collision = screen.GetState().Collision.Value();
		Assert.Equal(new[] { new Hex(-2, 0), new Hex(0, 0) }, collision.Cells.OrderBy(hex => hex.Q));
		// Another Update leaves the run mid-motion, so it has stopped.
		Step(screen);
		Assert.Equal(ModeKind.Motion, screen.GetState().StepPhase);
		Assert.True(screen.GetState().PhaseProgress < 1f);
	}

	[Fact]
	public void OnlyTheTargetCountsAsAProductAndEnoughOfThemEndThePuzzle()
	{
		TestGame.Start();
		Solution wrong = TwoWaters(-1, 0);
		Beam(wrong, 3).instructions[0] = Instruction.Output;
		PuzzleScreen paused = Run(wrong);
		// Two unbonded waters sent out are flagged as the wrong product and not counted.
		Step(paused);
		Step(paused);
		Assert.True(paused.GetState().WrongProduct.HasValue());
		Assert.Equal(0, paused.GetState().ProductsMade);

		Solution right = TwoWaters(-1, 0);
		Beam(right, 0).instructions[0] = Instruction.Decrease;
		Beam(right, 3).instructions[0] = Instruction.Decrease;
		Beam(right, 3).instructions[1] = Instruction.Output;
		PuzzleScreen screen = Run(right);
		// Six phases are two instruction steps, bond then output, giving the first product.
		for (int i = 0; i < 6; i++)
			Step(screen);
		Assert.Equal(1, screen.GetState().ProductsMade);
		// Steps until the screen leaves the stack: it ends after MoveBudget products, pushes the
		// result screen, records two cycles per product and marks the puzzle solved.
		while (ScreenStack.CurrentScreen().Value() == screen)
			Step(screen);
		Assert.Equal(PuzzleScreen.MoveBudget, screen.GetState().ProductsMade);
		Assert.IsType<ResultScreen>(ScreenStack.CurrentScreen().Value());
		Assert.Equal(2 * PuzzleScreen.MoveBudget, right.metricCounts[Metric.Cycles]);
		Assert.True(GameLogic.Instance.PuzzleState.GetIsSolved(PuzzleID.HydrogenPeroxide));
	}

	[Fact]
	public void AClickAndDragOverTheGridSelectsCellsThatAKeyThenSets()
	{
		TestGame.Start();
		Solution solution = TwoWaters(-3, 3);
		ScreenStack.Push(new PuzzleScreen(solution, false));
		// Two clicks over the grid and a settling frame select cells; the asserts show they cover
		// slots 0 and 1 over the first three instruction columns, which the Push key then fills.
		TestGame.Frame(0.1f, window => TestGame.Click(window, new Vector2(23.5f, 504.5f)));
		TestGame.Frame(0.1f, window => TestGame.Click(window, new Vector2(46.5f, 462.5f)));
		TestGame.Frame(0.1f);
		TestGame.Frame(0.1f, window => window.HeldKeys.Add(PuzzleScreen.GetInstructionKey(Instruction.Push)));
		foreach (int slot in new[] { 0, 1 })
			Assert.Equal(new[] { Instruction.Push, Instruction.Push, Instruction.Push, Instruction.None }, Beam(solution, slot).instructions.Take(4));
		Assert.Equal(Instruction.None, Beam(solution, 2).instructions[0]);
	}

	[Fact]
	public void UndoWhileAnInputIsHeldPutsItBackOnceAndDropsTheScores()
	{
		TestGame.Start();
		Solution solution = TwoWaters(-3, 3);
		// The layout goes into history first, so an undo has a state to return to.
		solution.snapshotHistory.put(solution.ToSnapshot());
		ScreenStack.Push(new PuzzleScreen(solution, false));
		// Picks up an input, undoes while holding it, then clicks to set it down; both inputs end
		// where they started, so the undo put the held one back once.
		TestGame.Frame(0.1f, window => TestGame.Click(window, new Vector2(325f, 292f)));
		TestGame.Frame(0.1f, window => window.HeldKeys.Add(PuzzleScreen.GetInstructionKey(Instruction.Undo)));
		TestGame.Frame(0.1f, window => TestGame.Click(window, new Vector2(427f, 292f)));
		Assert.Equal(new[] { new Hex(-3, 0), new Hex(3, 0) }, solution.parts.Where(part => part.type == PartTypeID.Input).Select(part => part.pos));
		// The scores a run gave belong to the layout an undo leaves.
		solution.metricCounts[Metric.Cycles] = 240;
		TestGame.Frame(0.1f, window => window.HeldKeys.Add(PuzzleScreen.GetInstructionKey(Instruction.Undo)));
		Assert.Empty(solution.metricCounts);
	}
}
