/*
 * Holds a fixed table of precursor molecules, one entry per listed PrecursorID, built once in a
 * static initializer from chained AtomSoupBuilder calls. Define wraps each built molecule in a
 * LevelData. ForPrecursor is the only way to read the table: it looks an entry up by its ID, and
 * callers then read that entry's molecule field.
 */
using System.Collections.Generic;

/// <summary>
/// The precursor molecules that inputs place on the board; each molecule is built around the
/// origin, with each atom's value its hydrogens.
/// </summary>
public sealed class LevelData
{
	/// <summary>
	/// This field is public and writable, and ForPrecursor returns the same LevelData object on
	/// every call. A change made to this molecule is therefore seen by every later caller for that
	/// precursor.
	/// </summary>
	public AtomSoup molecule;

	/// <summary>
	/// The table is filled when the class is first used. The collection initializer calls Add for
	/// each entry, so listing one PrecursorID twice throws, and so does any builder chain that
	/// fails; either way the type fails to initialize. Each ring uses its six bond offsets as the
	/// six neighbour offsets of Hex.AdjacentOffsets, one each. For Cyclohexane, (0, -1), (-1, 0),
	/// (-1, 1), (0, 1), (1, 0) and (1, -1) sum to (0, 0), which is how the last bond lands back on
	/// the first atom.
	/// </summary>
	private static readonly Dictionary<PrecursorID, LevelData> precursors = new Dictionary<PrecursorID, LevelData>
	{
		{ PrecursorID.Water, Define(new AtomSoupBuilder().AddAtom(AtomType.Oxygen, 2)) },
		{ PrecursorID.Ammonia, Define(new AtomSoupBuilder().AddAtom(AtomType.Nitrogen, 3)) },
		{ PrecursorID.HydrochloricAcid, Define(new AtomSoupBuilder().AddAtom(AtomType.Chlorine, 1)) },
		{ PrecursorID.HydrofluoricAcid, Define(new AtomSoupBuilder().AddAtom(AtomType.Fluorine, 1)) },
		{ PrecursorID.SulfuricAcid, Define(new AtomSoupBuilder().AddAtom(AtomType.Sulfur, 0).AddDoubleBond(1, 0).AddAtom(AtomType.Oxygen, 0).Pop().AddDoubleBond(-1, 0).AddAtom(AtomType.Oxygen, 0).Pop()
			.AddSingleBond(0, 1).AddAtom(AtomType.Oxygen, 1).Pop().AddSingleBond(0, -1).AddAtom(AtomType.Oxygen, 1)) },
		{ PrecursorID.PhosphoricAcid, Define(new AtomSoupBuilder().AddAtom(AtomType.Phosphorus, 0).AddDoubleBond(0, 1).AddAtom(AtomType.Oxygen, 0).Pop().AddSingleBond(-1, 0).AddAtom(AtomType.Oxygen, 1).Pop()
			.AddSingleBond(1, 0).AddAtom(AtomType.Oxygen, 1).Pop().AddSingleBond(0, -1).AddAtom(AtomType.Oxygen, 1)) },
		{ PrecursorID.ThionylChloride, Define(new AtomSoupBuilder().AddAtom(AtomType.Sulfur, 0).AddDoubleBond(0, 1).AddAtom(AtomType.Oxygen, 0).Pop().AddSingleBond(-1, 0).AddAtom(AtomType.Chlorine, 0).Pop()
			.AddSingleBond(1, 0).AddAtom(AtomType.Chlorine, 0)) },
		{ PrecursorID.Hydrazine, Define(new AtomSoupBuilder().AddAtom(AtomType.Nitrogen, 2).AddSingleBond(1, 0).AddAtom(AtomType.Nitrogen, 2)) },
		{ PrecursorID.Methanol, Define(new AtomSoupBuilder().AddAtom(AtomType.Carbon, 3).AddSingleBond(1, 0).AddAtom(AtomType.Oxygen, 1)) },
		{ PrecursorID.FormicAcid, Define(new AtomSoupBuilder().AddAtom(AtomType.Carbon, 1).AddDoubleBond(0, 1).AddAtom(AtomType.Oxygen, 0).Pop().AddSingleBond(1, 0).AddAtom(AtomType.Oxygen, 1)) },
		{ PrecursorID.EthyleneGlycol, Define(new AtomSoupBuilder().AddAtom(AtomType.Oxygen, 1).AddSingleBond(1, 0).AddAtom(AtomType.Carbon, 2).AddSingleBond(1, 0).AddAtom(AtomType.Carbon, 2)
			.AddSingleBond(1, 0).AddAtom(AtomType.Oxygen, 1)) },
		{ PrecursorID.AceticAcid, Define(new AtomSoupBuilder().AddAtom(AtomType.Carbon, 3).AddSingleBond(1, 0).AddAtom(AtomType.Carbon, 0).AddDoubleBond(0, 1).AddAtom(AtomType.Oxygen, 0).Pop()
			.AddSingleBond(1, 0).AddAtom(AtomType.Oxygen, 1)) },
		{ PrecursorID.Carbamide, Define(new AtomSoupBuilder().AddAtom(AtomType.Carbon, 0).AddDoubleBond(0, 1).AddAtom(AtomType.Oxygen, 0).Pop().AddSingleBond(-1, 0).AddAtom(AtomType.Nitrogen, 2).Pop()
			.AddSingleBond(1, 0).AddAtom(AtomType.Nitrogen, 2)) },
		{ PrecursorID.Acetone, Define(new AtomSoupBuilder().AddAtom(AtomType.Carbon, 0).AddDoubleBond(0, 1).AddAtom(AtomType.Oxygen, 0).Pop().AddSingleBond(-1, 0).AddAtom(AtomType.Carbon, 3).Pop()
			.AddSingleBond(1, 0).AddAtom(AtomType.Carbon, 3)) },
		{ PrecursorID.Butanone, Define(new AtomSoupBuilder().AddAtom(AtomType.Carbon, 3).AddSingleBond(1, 0).AddAtom(AtomType.Carbon, 0).AddDoubleBond(0, 1).AddAtom(AtomType.Oxygen, 0).Pop()
			.AddSingleBond(1, 0).AddAtom(AtomType.Carbon, 2).AddSingleBond(1, 0).AddAtom(AtomType.Carbon, 3)) },
		{ PrecursorID.Propene, Define(new AtomSoupBuilder().AddAtom(AtomType.Carbon, 2).AddDoubleBond(1, 0).AddAtom(AtomType.Carbon, 1).AddSingleBond(1, 0).AddAtom(AtomType.Carbon, 3)) },
		{ PrecursorID.Butylene, Define(new AtomSoupBuilder().AddAtom(AtomType.Carbon, 2).AddDoubleBond(1, 0).AddAtom(AtomType.Carbon, 1).AddSingleBond(1, 0).AddAtom(AtomType.Carbon, 2)
			.AddSingleBond(1, 0).AddAtom(AtomType.Carbon, 3)) },
		{ PrecursorID.Isobutane, Define(new AtomSoupBuilder().AddAtom(AtomType.Carbon, 1).AddSingleBond(-1, 0).AddAtom(AtomType.Carbon, 3).Pop().AddSingleBond(1, 0).AddAtom(AtomType.Carbon, 3).Pop()
			.AddSingleBond(0, 1).AddAtom(AtomType.Carbon, 3)) },
		// The rings go round the hex to the left of the first atom; the last bond closes them.
		{ PrecursorID.Cyclohexane, Define(new AtomSoupBuilder().AddAtom(AtomType.Carbon, 2).AddSingleBond(0, -1).AddAtom(AtomType.Carbon, 2).AddSingleBond(-1, 0).AddAtom(AtomType.Carbon, 2)
			.AddSingleBond(-1, 1).AddAtom(AtomType.Carbon, 2).AddSingleBond(0, 1).AddAtom(AtomType.Carbon, 2).AddSingleBond(1, 0).AddAtom(AtomType.Carbon, 2).AddSingleBond(1, -1)) },
		{ PrecursorID.Benzene, Define(new AtomSoupBuilder().AddAtom(AtomType.Carbon, 1).AddDoubleBond(0, -1).AddAtom(AtomType.Carbon, 1).AddSingleBond(-1, 0).AddAtom(AtomType.Carbon, 1)
			.AddDoubleBond(-1, 1).AddAtom(AtomType.Carbon, 1).AddSingleBond(0, 1).AddAtom(AtomType.Carbon, 1).AddDoubleBond(1, 0).AddAtom(AtomType.Carbon, 1).AddSingleBond(1, -1)) },
		{ PrecursorID.Toluene, Define(new AtomSoupBuilder().AddAtom(AtomType.Carbon, 0).AddSingleBond(1, 0).AddAtom(AtomType.Carbon, 3).Pop().AddDoubleBond(0, -1).AddAtom(AtomType.Carbon, 1)
			.AddSingleBond(-1, 0).AddAtom(AtomType.Carbon, 1).AddDoubleBond(-1, 1).AddAtom(AtomType.Carbon, 1).AddSingleBond(0, 1).AddAtom(AtomType.Carbon, 1).AddDoubleBond(1, 0)
			.AddAtom(AtomType.Carbon, 1).AddSingleBond(1, -1)) },
		{ PrecursorID.Dioxane, Define(new AtomSoupBuilder().AddAtom(AtomType.Oxygen, 0).AddSingleBond(0, -1).AddAtom(AtomType.Carbon, 2).AddSingleBond(-1, 0).AddAtom(AtomType.Carbon, 2)
			.AddSingleBond(-1, 1).AddAtom(AtomType.Oxygen, 0).AddSingleBond(0, 1).AddAtom(AtomType.Carbon, 2).AddSingleBond(1, 0).AddAtom(AtomType.Carbon, 2).AddSingleBond(1, -1)) },
		{ PrecursorID.Triazine, Define(new AtomSoupBuilder().AddAtom(AtomType.Carbon, 1).AddDoubleBond(0, -1).AddAtom(AtomType.Nitrogen, 0).AddSingleBond(-1, 0).AddAtom(AtomType.Carbon, 1)
			.AddDoubleBond(-1, 1).AddAtom(AtomType.Nitrogen, 0).AddSingleBond(0, 1).AddAtom(AtomType.Carbon, 1).AddDoubleBond(1, 0).AddAtom(AtomType.Nitrogen, 0).AddSingleBond(1, -1)) },
	};

	/// <summary>
	/// Only the table's initializer calls this, so that each entry can be written as a single
	/// expression.
	/// </summary>
	private static LevelData Define(AtomSoup molecule)
	{
		// The object initializer sets only molecule, the class's one instance field, and leaves
		// nothing else to fill in.
		return new LevelData { molecule = molecule };
	}

	/// <summary>
	/// This returns the shared table entry, not a copy. An ID that has no entry in the table throws
	/// KeyNotFoundException from the dictionary indexer instead of returning null or an empty
	/// molecule.
	/// </summary>
	public static LevelData ForPrecursor(PrecursorID precursor)
	{
		// Every PrecursorID listed in the table resolves here. For example, Water gives the
		// LevelData whose molecule is the single oxygen atom defined above.
		return precursors[precursor];
	}
}
