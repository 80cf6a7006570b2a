using System.Collections.Generic;
using System.Linq;

/// <summary>
/// A card on a level-select page: the puzzle it shows and how many puzzles of its page must be
/// solved before it unlocks.
/// </summary>
public sealed class PuzzleEntry
{
	public PuzzleID cardIdentifier;

	public int requiredSolves;
}

/// <summary>
/// A card that has been unlocked, or a puzzle that has been solved.
/// </summary>
public struct UnlockEvent
{
	public PuzzleID Actor;

	public UnlockEventType EventType;
}

/// <summary>
/// The two pages of cards, six to a row. Each row of a page needs five more of the page's puzzles
/// solved than the one above it; the first row is open from the start, and so is the card back
/// to the main page.
/// </summary>
public static class PuzzleCatalog
{
	public static readonly PuzzleEntry[] MainEntries = Page(
		PuzzleID.HydrogenPeroxide, PuzzleID.Ethanol, PuzzleID.NitrousOxide, PuzzleID.GHB, PuzzleID.Cyanamide, PuzzleID.Tranylcypromine,
		PuzzleID.MDMA, PuzzleID.Dimercaprol, PuzzleID.Ketamine, PuzzleID.Propofol, PuzzleID.DMT, PuzzleID.Phencyclidine,
		PuzzleID.Amphetamine, PuzzleID.Barbital, PuzzleID.Methylhexanamine, PuzzleID.Mebicar, PuzzleID.Metformin, PuzzleID.Sertraline,
		PuzzleID.Aspirin, PuzzleID.Modafinil, PuzzleID.Epinephrine, PuzzleID.Pyrazinamide, PuzzleID.Lidocaine, PuzzleID.Dimethylthiambutene,
		PuzzleID.KojicAcid, PuzzleID.DMSO, PuzzleID.DimethylEther, PuzzleID.Piracetam, PuzzleID.Chloroform, PuzzleID.SolitaireMain,
		PuzzleID.Valnoctamide, PuzzleID.Propranolol, PuzzleID.Diazepam, PuzzleID.Dapsone, PuzzleID.Mescaline, PuzzleID.SwitchToBonus);

	public static readonly PuzzleEntry[] BonusEntries = Page(
		PuzzleID.Ibuprofen, PuzzleID.Propylthiouracil, PuzzleID.Isoflurane, PuzzleID.Inositol, PuzzleID.PyridoxalPhosphate, PuzzleID.SulfurHexafluoride,
		PuzzleID.Hydrochlorothiazide, PuzzleID.Mianserin, PuzzleID.Fluorouracil, PuzzleID.Cytophosphane, PuzzleID.Ethambutol, PuzzleID.Nitroglycerin,
		PuzzleID.Fosfomycin, PuzzleID.SulfurMustard, PuzzleID.Sarin, PuzzleID.Paracetamol, PuzzleID.Caffeine, PuzzleID.ClodronicAcid,
		PuzzleID.Lamotrigine, PuzzleID.Methaqualone, PuzzleID.Hexestrol, PuzzleID.Thiotepa, PuzzleID.Nicotine, PuzzleID.Mexiletine,
		PuzzleID.Promazine, PuzzleID.Altretamine, PuzzleID.Pyrimethamine, PuzzleID.Lysine, PuzzleID.VitaminC, PuzzleID.SolitaireBonus,
		PuzzleID.Fluoperazine, PuzzleID.Neramexane, PuzzleID.Thalidomide, PuzzleID.Bithionol, PuzzleID.LevelEditor, PuzzleID.SwitchToMain);

	private static PuzzleEntry[] Page(params PuzzleID[] cards)
	{
		return cards.Select((card, i) => new PuzzleEntry { cardIdentifier = card, requiredSolves = card == PuzzleID.SwitchToMain ? 0 : i / 6 * 5 }).ToArray();
	}

	/// <summary>
	/// For each page, an Unlocked event for every card whose count its page's solved puzzles
	/// reach, and a Solved event for every solved puzzle.
	/// </summary>
	public static IEnumerable<UnlockEvent> GetUnlockEvents()
	{
		foreach (PuzzleEntry[] page in new[] { MainEntries, BonusEntries })
		{
			int solved = page.Count(entry => GameLogic.Instance.PuzzleState.GetIsSolved(entry.cardIdentifier));
			foreach (PuzzleEntry entry in page)
			{
				if (solved >= entry.requiredSolves)
				{
					yield return new UnlockEvent { Actor = entry.cardIdentifier, EventType = UnlockEventType.Unlocked };
				}
				if (GameLogic.Instance.PuzzleState.GetIsSolved(entry.cardIdentifier))
				{
					yield return new UnlockEvent { Actor = entry.cardIdentifier, EventType = UnlockEventType.Solved };
				}
			}
		}
	}
}
