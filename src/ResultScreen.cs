using System.Collections.Generic;

/// <summary>
/// Shown over the puzzle screen when a run has made enough products: the three metrics, which
/// become the solution's and count toward the campaign's best, so the puzzle is solved. It goes
/// back to the puzzle or on to the level select.
/// </summary>
public sealed class ResultScreen : IScreen
{
	private readonly PuzzleScreen puzzleScreen;

	private readonly Dictionary<Metric, int> metrics;

	public ResultScreen(PuzzleScreen puzzleScreen, int cycles, int parts, int instructions, bool recordResult)
	{
		this.puzzleScreen = puzzleScreen;
		metrics = new Dictionary<Metric, int> { { Metric.Cycles, cycles }, { Metric.Modules, parts }, { Metric.Symbols, instructions } };
		if (recordResult)
		{
			Solution solution = puzzleScreen.CurrentSolution;
			solution.metricCounts = new Dictionary<Metric, int>(metrics);
			solution.Save();
			GameLogic.Instance.PuzzleState.RecordSolution(solution.GetPuzzleId(), metrics);
		}
	}

	bool IScreen.IsFullscreen { get { return false; } }

	public void OnActivate(bool beingPushed)
	{
		if (beingPushed)
		{
			Audio.Play(Assets.GetSounds().Sound04);
		}
	}

	public void OnReload()
	{
	}

	public void Update(float timeDelta)
	{
		Bounds2 box = Bounds2.WithSize(330, 190, 300, 160);
		Canvas.FillBounds(Color.Black, box);
		Canvas.DrawFrameBounds(Color.White, box, 1f);
		int row = 0;
		foreach (KeyValuePair<Metric, int> metric in metrics)
		{
			Canvas.CreateTextOptionsAt(Theme.scoreName(metric.Key, metric.Value), box.TopLeft + new Vector2(150, -35 - 25 * row++), Assets.Fonts().Regular, Color.White).AlignedCenter().Draw();
		}
		if (Theme.Button(">", box.Min + new Vector2(20, 15), new Vector2(120, 25)).Clicked(true, true, Key.ESCAPE))
		{
			ScreenStack.Pop();
			puzzleScreen.Stop();
			Audio.Play(Assets.GetSounds().Sound03);
		}
		else if (Theme.Button(">>", box.Min + new Vector2(160, 15), new Vector2(120, 25)).Clicked(true, true, Key.RETURN))
		{
			ScreenStack.Pop();
			ScreenStack.Pop();
			Audio.Play(Assets.GetSounds().Sound06);
		}
	}
}
