/*
 * Loads every matching solution file from the data directory in creation order, skipping files
 * that give no solution, and filters the loaded list on GameLogic.Instance by puzzle.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;

public static class SolutionManager
{
	public static List<Solution> LoadAll()
	{
		return load(AppEnvironment.DataDirectory);
	}
	static List<Solution> load(string directory)
	{
		// Sorting by UTC creation time keeps the returned list oldest first.
		string[] filenames = Directory.EnumerateFiles(directory, StringTable.nameOfFilesInAppData + Solution.FileExtension).OrderBy(a => File.GetCreationTimeUtc(a)).ToArray();
		List<Solution> ret = new List<Solution>();
		foreach(string filename in filenames)
		{
			Maybe<Solution> loaded = Solution.LoadFromFile(filename);
			if(loaded.HasValue())
				ret.Add(loaded.Value());
		}
		return ret;
	}
	
	public static Solution[] SolutionsFor(PuzzleID puzzle)
	{
		PuzzleID forNoClosures = puzzle;
		return GameLogic.Instance.solutions.Where(a => a.GetPuzzleId() == forNoClosures).ToArray();
	}
}
