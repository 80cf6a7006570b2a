/*
 * Checks puzzle definitions, the saving and loading of solutions and campaign progress, and
 * localized text loading, all against files in the data directory. Tests that write start a fresh
 * game with TestGame.Start; progress tests reread progress.json to show each change was written
 * without an explicit save.
 */
using System.IO;
using System.Linq;
using Xunit;

public class PuzzleDataTests
{
	[Fact]
	public void EveryPuzzleBuildsAndTargetsHoldWhatTheirChainsSay()
	{
		PuzzleRegistry.InitializeDefinitions();
		// Definitions must be built before any GetDefinition call.
		Assert.Equal(76, PuzzleRegistry.AllPuzzleIds().Count());
		AtomSoup ethanol = PuzzleID.Ethanol.GetDefinition().target;
		Assert.Equal(new[] { (AtomType.Carbon, 2, new Hex(0, 0)), (AtomType.Oxygen, 1, new Hex(0, 1)), (AtomType.Carbon, 3, new Hex(-1, 0)) },
			ethanol.Atoms.Select(atom => (atom.Element, atom.Charge, atom.Location)));
		Assert.Equal(2, ethanol.Bonds.Count);
		// Exactly one bond may join (0,0) and (-1,0) in the cyanamide target, and its order is 3.
		Assert.Equal(3, PuzzleID.Cyanamide.GetDefinition().target.Bonds.Single(bond => bond.Joins(new Hex(0, 0), new Hex(-1, 0))).Order);
		// Random has no fixed definition, so asking for one aborts.
		Assert.Throws<DebugAbortException>(() => PuzzleID.Random.GetDefinition());
		foreach (PuzzleEntry entry in PuzzleCatalog.MainEntries.Concat(PuzzleCatalog.BonusEntries))
			Assert.Equal(entry.cardIdentifier, entry.cardIdentifier.GetDefinition().ID);
	}

	[Fact]
	public void ASolutionSavedIsLoadedBackAndOtherVersionsAreRefused()
	{
		TestGame.Start();
		Solution solution = Solution.Create(PuzzleID.Ethanol, false);
		solution.parts.Add(new Part { type = PartTypeID.Input, pos = new Hex(1, -2), dir = new HexRotation(-1), precursor = PrecursorID.Methanol, timeSlot = 0 });
		// Changes an instruction of the third part so instruction lists round-trip, not just
		// positions.
		solution.parts[2].instructions[5] = Instruction.Transfer;
		solution.metricCounts[Metric.Cycles] = 40;
		solution.Save();
		string file = Directory.GetFiles(AppEnvironment.DataDirectory, "*.p").Single();
		Solution loaded = Solution.LoadFromFile(file).Value();
		Assert.Equal(solution.name, loaded.name);
		Assert.Equal(solution.diskName.ToString(), loaded.diskName.ToString());
		Assert.Equal(40, loaded.metricCounts[Metric.Cycles]);
		// Parts compare as tuples of type, position, turn count, precursor, time slot and joined
		// instructions.
		Assert.Equal(solution.parts.Select(p => (p.type, p.pos, p.dir.GetNumberOfTurns(), p.precursor, p.timeSlot, string.Join(",", p.instructions))),
			loaded.parts.Select(p => (p.type, p.pos, p.dir.GetNumberOfTurns(), p.precursor, p.timeSlot, string.Join(",", p.instructions))));
		byte[] data = File.ReadAllBytes(file);
		// With its first byte set to 0xFF the file is refused and LoadFromFile returns no value.
		data[0] = 0xFF;
		File.WriteAllBytes(file, data);
		Assert.False(Solution.LoadFromFile(file).HasValue());
	}

	[Fact]
	public void NamesCountUpCopiesStartFreshAndArchivesGoToTheTrash()
	{
		TestGame.Start();
		Solution first = Solution.Create(PuzzleID.HydrogenPeroxide, false);
		Solution second = Solution.Create(PuzzleID.HydrogenPeroxide, false);
		// Disk names count up per puzzle; a duplicate takes the next number, 3, and starts with no
		// metrics although its source had 9 cycles.
		Assert.Equal("hydrogen-peroxide-1", first.diskName.ToString());
		Assert.Equal("hydrogen-peroxide-2", second.diskName.ToString());
		Assert.NotEqual(first.name, second.name);
		first.metricCounts[Metric.Cycles] = 9;
		Solution copy = first.Duplicate();
		Assert.Equal("hydrogen-peroxide-3", copy.diskName.ToString());
		Assert.Empty(copy.metricCounts);
		// Archiving removes the .p file, puts one file in the trash directory, and drops the
		// solution from both SolutionsFor and LoadAll.
		second.Archive();
		Assert.False(File.Exists(Path.Combine(AppEnvironment.DataDirectory, "hydrogen-peroxide-2.p")));
		Assert.Single(Directory.GetFiles(Path.Combine(AppEnvironment.DataDirectory, StringTable.trashSolutionDirectoryName)));
		Assert.Equal(new[] { first, copy }, SolutionManager.SolutionsFor(PuzzleID.HydrogenPeroxide));
		Assert.Equal(2, SolutionManager.LoadAll().Count);
	}

	[Fact]
	public void ProgressIsKeptAndCardsUnlockAtTheirCounts()
	{
		TestGame.Start();
		CampaignProgress progress = GameLogic.Instance.PuzzleState;
		PuzzleEntry lockedCard = PuzzleCatalog.MainEntries[6];
		Assert.DoesNotContain(PuzzleCatalog.GetUnlockEvents(), e => e.Actor == lockedCard.cardIdentifier);
		// Solves as many main entries as the seventh requires, each with 50 cycles, which unlocks
		// it.
		foreach (PuzzleEntry entry in PuzzleCatalog.MainEntries.Take(lockedCard.requiredSolves))
			progress.RecordSolution(entry.cardIdentifier, new System.Collections.Generic.Dictionary<Metric, int> { { Metric.Cycles, 50 } });
		// HydrogenPeroxide is among those entries, so its best cycles stay 50 while symbols take
		// the 7 here, as no earlier record had symbols.
		progress.RecordSolution(PuzzleID.HydrogenPeroxide, new System.Collections.Generic.Dictionary<Metric, int> { { Metric.Cycles, 60 }, { Metric.Symbols, 7 } });
		progress.MarkStoryEntrySeen(2);
		progress.SetPreviousSelectionRecallName(PuzzleID.Ethanol, "ethanol-4");
		Assert.Contains(new UnlockEvent { Actor = lockedCard.cardIdentifier, EventType = UnlockEventType.Unlocked }, PuzzleCatalog.GetUnlockEvents());
		CampaignProgress loaded = CampaignProgress.Load(Path.Combine(AppEnvironment.DataDirectory, "progress.json"));
		Assert.True(loaded.GetIsSolved(PuzzleID.HydrogenPeroxide));
		Assert.Equal(50, loaded.CalculateSolvedTimes(PuzzleID.HydrogenPeroxide, MaybeHelper.None)[Metric.Cycles].Best.Value());
		Assert.Equal(7, loaded.CalculateSolvedTimes(PuzzleID.HydrogenPeroxide, MaybeHelper.None)[Metric.Symbols].Best.Value());
		Assert.True(loaded.GetIsCreditRollSeen(2));
		Assert.Equal("ethanol-4", loaded.GetPreviousSelection(PuzzleID.Ethanol).Value());
	}

	[Fact]
	public void TextsLoadIntoEveryLanguageAndAreFormattedPerLanguage()
	{
		string directory = TestGame.NewDataDirectory();
		// One CSV row: the quoted English key with its {lf} marker, an id, then the translations,
		// with the French cell empty.
		File.WriteAllText(Path.Combine(directory, "strings.csv"), "\"Hello, {lf}world\",greeting,Hallo,,Привет,你好世界,\n");
		string previous = Directory.GetCurrentDirectory();
		Directory.CreateDirectory(Path.Combine(directory, "Content"));
		File.Move(Path.Combine(directory, "strings.csv"), Path.Combine(directory, "Content", "strings.csv"));
		// Fallbacks.Load reads Content/strings.csv relative to the current directory, which the
		// finally block restores even when loading throws.
		Directory.SetCurrentDirectory(directory);
		try
		{
			Fallbacks.Load();
		}
		finally
		{
			Directory.SetCurrentDirectory(previous);
		}
		// The lookup uses the key with {lf} already turned into a newline.
		LocalizedText text = Fallbacks.Get("Hello, \nworld", "greeting");
		Assert.Equal("Hallo", text.Translations[Language.German]);
		// The empty French cell gives the English text or the placeholder, depending on
		// FeatureFlag15.
		Assert.Equal(BuildFlags.FeatureFlag15 ? "Hello, \nworld" : Fallbacks.Placeholder, text.Translations[Language.French]);
		Assert.Equal("你●好●世●界", text.Translations[Language.Chinese]);
		Assert.Equal("Ĥëľľô, \nшôяľđ", text.Translations[Language.Pseudo]);
		// {3} gives a newline, the action tag a period and the trigger tag an @, and the output
		// ends in two newlines, as in the Japanese case.
		Assert.Equal("a\nb.c@d\n\n", Fallbacks.FormatForLanguage("a{3}b{\"action\":true}c{\"trigger\":true}d{\"wait\":true}", Language.English));
		Assert.Equal("好。\n\n", Fallbacks.FormatForLanguage("好。", Language.Japanese));
		// A key with no row gives back its own text.
		Assert.Equal("x", Fallbacks.Get("x", "missing").Text());
	}
}
