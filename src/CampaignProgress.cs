using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

/// <summary>
/// The campaign as it stands, kept in a file beside the solutions: the solved puzzles with their
/// best metrics, the story entries seen, the solution last selected for each puzzle and the
/// solitaire wins. Every change is saved at once.
/// </summary>
public sealed class CampaignProgress
{
	public Dictionary<PuzzleID, Dictionary<Metric, int>> BestMetrics { get; set; } = new Dictionary<PuzzleID, Dictionary<Metric, int>>();

	public HashSet<int> SeenStoryEntries { get; set; } = new HashSet<int>();

	public Dictionary<PuzzleID, string> PreviousSelections { get; set; } = new Dictionary<PuzzleID, string>();

	public int SolitaireWins { get; set; }

	private string path;

	public static CampaignProgress Load(string path)
	{
		CampaignProgress progress = File.Exists(path) ? JsonSerializer.Deserialize<CampaignProgress>(File.ReadAllText(path)) : new CampaignProgress();
		progress.path = path;
		return progress;
	}

	public void Save()
	{
		AppEnvironment.Storage.Save(path, JsonSerializer.Serialize(this));
	}

	public bool GetIsSolved(PuzzleID puzzle)
	{
		return BestMetrics.ContainsKey(puzzle);
	}

	/// <summary>
	/// Marks the puzzle solved and keeps the lowest value of each metric.
	/// </summary>
	public void RecordSolution(PuzzleID puzzle, Dictionary<Metric, int> metrics)
	{
		Dictionary<Metric, int> best = DictionaryLookup.TryGetValue(BestMetrics, puzzle).ValueOrDefault(new Dictionary<Metric, int>());
		foreach (KeyValuePair<Metric, int> metric in metrics)
		{
			best[metric.Key] = System.Math.Min(metric.Value, DictionaryLookup.TryGetValue(best, metric.Key).ValueOrDefault(int.MaxValue));
		}
		BestMetrics[puzzle] = best;
		Save();
	}

	/// <summary>
	/// Forgets the campaign's best for one metric of a solved puzzle, so that the next solution
	/// recorded sets it anew; the puzzle stays solved.
	/// </summary>
	public void SetState(PuzzleID puzzle, Metric metric)
	{
		foreach (Dictionary<Metric, int> best in DictionaryLookup.TryGetValue(BestMetrics, puzzle))
		{
			best.Remove(metric);
		}
		Save();
	}

	public bool GetIsCreditRollSeen(int requiredSolvedPuzzles)
	{
		return SeenStoryEntries.Contains(requiredSolvedPuzzles);
	}

	/// <summary>
	/// Marks the story entry for that many solved puzzles seen.
	/// </summary>
	public void MarkStoryEntrySeen(int requiredSolvedPuzzles)
	{
		SeenStoryEntries.Add(requiredSolvedPuzzles);
		Save();
	}

	public Maybe<string> GetPreviousSelection(PuzzleID puzzle)
	{
		return DictionaryLookup.TryGetValue(PreviousSelections, puzzle);
	}

	public void SetPreviousSelectionRecallName(PuzzleID puzzle, string diskName)
	{
		PreviousSelections[puzzle] = diskName;
		Save();
	}

	/// <summary>
	/// How many puzzles are solved, as the usage log records it with each event.
	/// </summary>
	public string GetSolvedCountText()
	{
		return BestMetrics.Count.ToString();
	}

	/// <summary>
	/// For each metric, the campaign's best and the selected solution's value, where there are
	/// ones.
	/// </summary>
	public Dictionary<Metric, ResourceCounter> CalculateSolvedTimes(PuzzleID puzzle, Maybe<Solution> solution)
	{
		Dictionary<Metric, ResourceCounter> counters = new Dictionary<Metric, ResourceCounter>();
		foreach (Metric metric in new[] { Metric.Cycles, Metric.Modules, Metric.Symbols })
		{
			counters[metric] = new ResourceCounter
			{
				Best = DictionaryLookup.TryGetValue(BestMetrics, puzzle).Map(best => DictionaryLookup.TryGetValue(best, metric)).ValueOrDefault(MaybeHelper.None),
				Current = solution.Map(s => DictionaryLookup.TryGetValue(s.metricCounts, metric)).ValueOrDefault(MaybeHelper.None),
			};
		}
		return counters;
	}
}

/// <summary>
/// One metric of a puzzle: the campaign's best and the selected solution's value.
/// </summary>
public sealed class ResourceCounter
{
	public Maybe<int> Best;

	public Maybe<int> Current;
}
