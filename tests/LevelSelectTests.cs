/*
 * Drives the level-select screen through whole frames of simulated input and checks what reaches
 * the solution files, the saved previous selection and the screen stack. Every test begins with
 * Open, which starts a fresh game, pushes the screen and runs one long frame. Solutions reads the
 * saved solutions of HydrogenPeroxide, which holds a single solution right after Open.
 */
using System.IO;
using System.Linq;
using Xunit;

public class LevelSelectTests
{
	/// <summary>
	/// Window points of the New and Rename buttons, passed to TestGame.Click.
	/// </summary>
	static readonly Vector2 NewButton = new Vector2(916, 415);
	static readonly Vector2 RenameButton = new Vector2(916, 355);

	static LevelSelectScreen Open()
	{
		TestGame.Start();
		LevelSelectScreen screen = new LevelSelectScreen();
		ScreenStack.Push(screen);
		// One 20-second frame before returning, so the screen has updated once before a test acts
		// on it.
		TestGame.Frame(20f);
		return screen;
	}

	static Solution[] Solutions()
	{
		return SolutionManager.SolutionsFor(PuzzleID.HydrogenPeroxide);
	}

	[Fact]
	public void NewRenameAndDeleteChangeTheSolutionFiles()
	{
		Open();
		Assert.Single(Solutions());
		// Each Frame call runs one 0.1-second frame with the given input set on the window.
		TestGame.Frame(0.1f, window => TestGame.Click(window, NewButton));
		Solution created = Solutions().Last();
		Assert.Equal(2, Solutions().Length);
		// A new solution becomes the puzzle's previous selection, stored by its disk name rather
		// than its display name.
		Assert.Equal(created.diskName.ToString(), GameLogic.Instance.PuzzleState.GetPreviousSelection(PuzzleID.HydrogenPeroxide).Value());

		TestGame.Frame(0.1f, window => TestGame.Click(window, RenameButton));
		Assert.IsType<PromptDialog>(ScreenStack.CurrentScreen().Value());
		// Q is typed into the prompt and Return on the next frame closes it; the renamed solution
		// must then be on disk as well as in memory.
		TestGame.Frame(0.1f, window => window.TextInputBuffer.AddRange("Q"));
		TestGame.Frame(0.1f, window => window.HeldKeys.Add(Key.RETURN));
		Assert.IsType<LevelSelectScreen>(ScreenStack.CurrentScreen().Value());
		Assert.Equal(created.name, Solution.LoadFromFile(Path.Combine(AppEnvironment.DataDirectory, created.diskName + Solution.FileExtension)).Value().name);
		Assert.EndsWith("Q", created.name);

		// Delete asks first and Return confirms; afterwards the file is gone and the selection
		// falls back to the one remaining solution.
		TestGame.Frame(0.1f, window => window.HeldKeys.Add(Key.DELETE));
		TestGame.Frame(0.1f, window => window.HeldKeys.Add(Key.RETURN));
		Assert.Single(Solutions());
		Assert.False(File.Exists(Path.Combine(AppEnvironment.DataDirectory, created.diskName + Solution.FileExtension)));
		Assert.Equal(Solutions()[0].diskName.ToString(), GameLogic.Instance.PuzzleState.GetPreviousSelection(PuzzleID.HydrogenPeroxide).Value());
	}

	[Fact]
	public void ALockedCardIgnoresClicksAndEscapeOpensThePauseMenu()
	{
		Open();
		int before = GameLogic.Instance.solutions.Count;
		PuzzleEntry locked = PuzzleCatalog.MainEntries[6];
		// The seventh main entry needs solves a fresh campaign lacks, so a click on its card must
		// add no solution; a click on the second entry's card leaves that puzzle with exactly one.
		Assert.True(locked.requiredSolves > 0);
		TestGame.Frame(0.1f, window => TestGame.Click(window, new Vector2(67, 400)));
		Assert.Equal(before, GameLogic.Instance.solutions.Count);
		TestGame.Frame(0.1f, window => TestGame.Click(window, new Vector2(181, 487)));
		Assert.Single(SolutionManager.SolutionsFor(PuzzleCatalog.MainEntries[1].cardIdentifier));
		TestGame.Frame(0.1f, window => window.HeldKeys.Add(Key.ESCAPE));
		Assert.IsType<PauseMenuScreen>(ScreenStack.CurrentScreen().Value());
	}

	[Fact]
	public void ActivationPushesTheFirstStoryReachedAndNotSeenOnlyOnce()
	{
		LevelSelectScreen screen = Open();
		GameLogic.Instance.PuzzleState.RecordSolution(PuzzleID.HydrogenPeroxide, new System.Collections.Generic.Dictionary<Metric, int> { { Metric.Cycles, 1 } });
		GameLogic.Instance.PuzzleState.RecordSolution(PuzzleID.Ethanol, new System.Collections.Generic.Dictionary<Metric, int> { { Metric.Cycles, 1 } });
		// With two puzzles solved, activation stacks two story screens; once entries 1 and 2 are
		// marked seen, popping them leaves this level select on top.
		screen.OnActivate(false);
		Assert.IsType<StoryScreen>(ScreenStack.CurrentScreen().Value());
		ScreenStack.Pop();
		Assert.IsType<StoryScreen>(ScreenStack.CurrentScreen().Value());
		GameLogic.Instance.PuzzleState.MarkStoryEntrySeen(1);
		GameLogic.Instance.PuzzleState.MarkStoryEntrySeen(2);
		ScreenStack.Pop();
		Assert.Same(screen, ScreenStack.CurrentScreen().Value());
	}

	[Fact]
	public void CopyAndRenameKeysDoNothingWhenTheListIsEmpty()
	{
		Open();
		// Deletes the only solution first, so the copy (Ctrl+C) and rename (Ctrl+R) shortcuts meet
		// an empty list and must neither add a file nor open a dialog.
		TestGame.Frame(0.1f, window => window.HeldKeys.Add(Key.DELETE));
		TestGame.Frame(0.1f, window => window.HeldKeys.Add(Key.RETURN));
		Assert.Empty(Solutions());
		TestGame.Frame(0.1f, window => window.HeldKeys.UnionWith(new[] { Key.LCTRL, Key.c }));
		TestGame.Frame(0.1f, window => window.HeldKeys.UnionWith(new[] { Key.LCTRL, Key.r }));
		Assert.Empty(Solutions());
		Assert.IsType<LevelSelectScreen>(ScreenStack.CurrentScreen().Value());
	}
}
