/*
 * Builds and holds the table of puzzle definitions: a 256-slot array indexed by each PuzzleID's
 * integer value. InitializeDefinitions first swaps in an empty array, then registers each puzzle
 * through defineNode, which rejects Random and any ID whose slot is already filled. GetDefinition
 * reads a slot back and throws when it is empty. AllPuzzleIds walks the array in index order and
 * yields the ID of every filled slot. As the static initializer leaves it, every slot is null, so
 * lookups made before InitializeDefinitions runs throw and enumeration yields nothing.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Contains all the puzzle definitions.
/// </summary>
public static class PuzzleRegistry
{
    /// <summary>
    /// Contains the definition of each puzzle, indexed by puzzle ID.
    /// Indexes that do not contain a puzzle will be null.
    /// </summary>
    public static PuzzleDefinition[] puzzleDefs = new PuzzleDefinition[256];

    /// <summary>
    /// Stores one definition in the slot matching its ID and returns the same object, though
    /// InitializeDefinitions ignores that return value. The ID's integer value is used directly as
    /// the index. An ID outside 0 to 255 therefore throws IndexOutOfRangeException at the duplicate
    /// check, before anything is stored.
    /// </summary>
    static PuzzleDefinition defineNode(PuzzleDefinition pd)
    {
        // Random is refused so its slot is never filled here, and GetDefinition on Random throws
        // instead of returning a puzzle.
        if (pd.ID == PuzzleID.Random)
            throw new DebugAbortException("Do not define 'Random'");
        // A second definition for the same ID fails rather than replacing the first. Because
        // InitializeDefinitions starts from a fresh array, calling it again does not trip this
        // check.
        if (puzzleDefs[(int)pd.ID] != null)
            throw new DebugAbortException("Cannot define the specified puzzle more than once. Use .list() if you need to modify the element at this ID.");
        // Storing at (int)pd.ID keeps each slot's index equal to its entry's ID, which is why
        // AllPuzzleIds yields IDs in ascending numeric order.
        puzzleDefs[(int)pd.ID] = pd;
        return pd;
    }

    /// <summary>
    /// Gets the PuzzleDefinition corresponding to the specified puzzle ID.
    /// </summary>
    public static PuzzleDefinition GetDefinition(this PuzzleID id)
    {
        // Uses the same cast-to-index as defineNode, so an ID value outside the 256 slots throws
        // IndexOutOfRangeException before the null check below is reached.
        PuzzleDefinition pd = puzzleDefs[(int)id];
        // A null slot means nothing was registered there. That covers Random, any ID with no entry
        // in InitializeDefinitions, and every ID before InitializeDefinitions has run.
        if (pd == null)
            throw new DebugAbortException("Undefined puzzle ID, please define puzzle: " + id);
        return pd;
    }

    /// <summary>
    /// Enumerates the IDs of every puzzle that is defined.
    /// </summary>
    public static IEnumerable<PuzzleID> AllPuzzleIds()
    {
        // This is a lazy iterator, so nothing is read until enumeration starts. foreach reads
        // puzzleDefs once, so if InitializeDefinitions swaps in a new array during enumeration,
        // the walk finishes over the old array. IDs come out by ascending slot, not in
        // registration order: an entry registered last but holding a small ID value is yielded
        // early.
        foreach (PuzzleDefinition pd in puzzleDefs)
            if (pd != null)
                yield return pd.ID;
    }

    /// <summary>
    /// Builds the definition of every puzzle.
    /// </summary>
    public static void InitializeDefinitions()
    {
        // A new empty array discards every earlier entry, so a repeat call rebuilds the whole
        // table instead of failing the duplicate check in defineNode. Code that kept a reference
        // to the old array still sees the old entries.
        puzzleDefs = new PuzzleDefinition[256];

        // The only entry that sets AllowedInstructions, and one of two that set both reference and
        // referenceOffset.
        defineNode(new PuzzleDefinition()
        {
            ID = PuzzleID.HydrogenPeroxide,
            name = "Hydrogen Peroxide",
            coverName = StringTable.Get(-320495249),
            description = StringTable.Get(-320495236),
            client = StringTable.Get(-320495231),
            reference = PrecursorID.Water,
            target = new AtomSoupBuilder().AddAtom(AtomType.Oxygen, 1).AddSingleBond(1, 0).AddAtom(AtomType.Oxygen, 1),
            referenceOffset = new Vector2(0, -1),
            AllowedInstructions = new HashSet<Instruction>()
            {
                Instruction.CharDraw,
                Instruction.CharMove,
                Instruction.CharRotate,
                Instruction.CharMelee,
                Instruction.CharManipulate,
                Instruction.CharWorldBuild
            }
        });

        // Uses a reference precursor shifted by (0, 2). Its target chain calls Pop once
        // between the two AddAtom/AddSingleBond groups.
        defineNode(new PuzzleDefinition()
        {
            ID = PuzzleID.Ethanol,
            name = "Ethanol",
            description = StringTable.Get(-320495200),
            client = StringTable.Get(-320495180),
            reference = PrecursorID.EthyleneGlycol,
            referenceOffset = new Vector2(0f, 2f),
            target = new AtomSoupBuilder()
                     .AddAtom(AtomType.Carbon, 2).AddSingleBond(0, 1).AddAtom(AtomType.Oxygen, 1).Pop().AddSingleBond(-1, 0).AddAtom(AtomType.Carbon, 3)
        });

        // Three atoms (nitrogen, oxygen, nitrogen) are joined by a single bond and then a double
        // bond, with one Pop between the oxygen and the double bond, the same call shape as the
        // Ethanol chain. The client key is also used by GHB, Ketamine and Phencyclidine.
        defineNode(new PuzzleDefinition()
        {
            ID = PuzzleID.NitrousOxide,
            name = "Nitrous Oxide",
            description = StringTable.Get(-320495149),
            client = StringTable.Get(-320495131),
            target = new AtomSoupBuilder().AddAtom(AtomType.Nitrogen, 0).AddSingleBond(1, 0).AddAtom(AtomType.Oxygen, 0).Pop().AddDoubleBond(-1, 0).AddAtom(AtomType.Nitrogen, 0)
        });

        // coverName is a literal string here rather than a StringTable lookup, as in most entries
        // that set one. The chain adds seven atoms, four carbon and three oxygen, through six bond
        // calls, one of them a double bond. Two Pop calls end the first line before the second run
        // of carbons. The client key is shared with Nitrous Oxide, Ketamine and Phencyclidine.
        defineNode(new PuzzleDefinition()
        {
            ID = PuzzleID.GHB,
            name = "Gamma hydroxybutyrate",
            coverName = "Iron Man's nightmare",
            description = StringTable.Get(-320495588),
            client = StringTable.Get(-320495131),
            target = new AtomSoupBuilder()
                .AddAtom(AtomType.Carbon, 2).AddSingleBond(0, 1).AddAtom(AtomType.Carbon, 0).AddSingleBond(1, 0).AddAtom(AtomType.Oxygen, 1).Pop().AddDoubleBond(-1, 1).AddAtom(AtomType.Oxygen, 0).Pop().Pop()
                .AddSingleBond(-1, 0).AddAtom(AtomType.Carbon, 2).AddSingleBond(0, -1).AddAtom(AtomType.Carbon, 2).AddSingleBond(-1, 0).AddAtom(AtomType.Oxygen, 1)
        });

        // One of two entries that use AddTripleBond in the target chain.
        defineNode(new PuzzleDefinition()
        {
            ID = PuzzleID.Cyanamide,
            name = "Cyanamide",
            description = StringTable.Get(-320495565),
            client = StringTable.Get(-320495545),
            target = new AtomSoupBuilder().AddAtom(AtomType.Carbon, 0).AddSingleBond(1, 0).AddAtom(AtomType.Nitrogen, 2).Pop().AddTripleBond(-1, 0).AddAtom(AtomType.Nitrogen, 0)
        });

        // This is one of two entries whose coverName comes from StringTable; Hydrogen Peroxide is
        // the other. There are ten atoms (nine carbon, one nitrogen) but eleven bond calls: the
        // AddSingleBond(0, -1) just before the Pop run and the closing AddDoubleBond(0, 1) have no
        // AddAtom after them. The client key is shared with Sertraline and Mianserin.
        defineNode(new PuzzleDefinition()
        {
            ID = PuzzleID.Tranylcypromine,
            name = "Tranylcypromine",
            coverName = StringTable.Get(-320495499),
            description = StringTable.Get(-320495481),
            client = StringTable.Get(-320495478),
            target = new AtomSoupBuilder().AddAtom(AtomType.Carbon, 0).AddSingleBond(1, 0).AddAtom(AtomType.Carbon, 1).AddSingleBond(1, 0).AddAtom(AtomType.Carbon, 1).AddSingleBond(-1, 1).AddAtom(AtomType.Carbon, 2).AddSingleBond(0, -1).Pop()
                .Pop().AddSingleBond(1, -1).AddAtom(AtomType.Nitrogen, 2).Pop().Pop().Pop().AddSingleBond(-1, 1).AddAtom(AtomType.Carbon, 1).AddDoubleBond(-1, 0).AddAtom(AtomType.Carbon, 1).AddSingleBond(0, -1).AddAtom(AtomType.Carbon, 1).AddDoubleBond(1, -1)
                .AddAtom(AtomType.Carbon, 1).AddSingleBond(1, 0).AddAtom(AtomType.Carbon, 1).AddDoubleBond(0, 1)
        });

        // Fourteen atoms (eleven carbon, two oxygen, one nitrogen) are built over fifteen bond
        // calls. The AddDoubleBond(0, 1) that goes straight to Pop and the final AddSingleBond(0,
        // 1) have no atom after them. hexRotation is assigned after target, so in this object
        // initializer its setter simply runs last.
        defineNode(new PuzzleDefinition()
        {
            ID = PuzzleID.MDMA,
            name = "MDMA",
            description = StringTable.Get(-320495446),
            client = StringTable.Get(-320495430),
            target = new AtomSoupBuilder()
                .AddAtom(AtomType.Carbon, 0).AddSingleBond(1, 0).AddAtom(AtomType.Carbon, 2).AddSingleBond(0, 1).AddAtom(AtomType.Carbon, 1).AddSingleBond(1, 0).AddAtom(AtomType.Nitrogen, 1).AddSingleBond(0, 1).AddAtom(AtomType.Carbon, 3).Pop().Pop()
                .AddSingleBond(-1, 1).AddAtom(AtomType.Carbon, 3).Pop().Pop().Pop().AddDoubleBond(-1, 1).AddAtom(AtomType.Carbon, 1).AddSingleBond(-1, 0).AddAtom(AtomType.Carbon, 0).AddSingleBond(-1, 1).AddAtom(AtomType.Oxygen, 0).AddSingleBond(0, -1)
                .AddAtom(AtomType.Carbon, 2).AddSingleBond(0, -1).AddAtom(AtomType.Oxygen, 0).AddSingleBond(1, 0).AddAtom(AtomType.Carbon, 0).AddDoubleBond(0, 1).Pop().AddSingleBond(1, -1).AddAtom(AtomType.Carbon, 1).AddDoubleBond(1, 0).AddAtom(AtomType.Carbon, 1).AddSingleBond(0, 1),
            hexRotation = HexRotation.R300
        });

        // Six atoms (three carbon, two sulfur, one oxygen) are linked by five single bonds, so
        // every bond call here is followed by an atom. The client key is also used by Kojic Acid.
        defineNode(new PuzzleDefinition()
        {
            ID = PuzzleID.Dimercaprol,
            name = "Dimercaprol",
            description = StringTable.Get(-320495385),
            client = StringTable.Get(-320495371),
            target = new AtomSoupBuilder().AddAtom(AtomType.Carbon, 1).AddSingleBond(1, 0).AddAtom(AtomType.Sulfur, 1).Pop().AddSingleBond(-1, 1).AddAtom(AtomType.Carbon, 2).AddSingleBond(0, 1).AddAtom(AtomType.Sulfur, 1).Pop().Pop()
                .AddSingleBond(0, -1).AddAtom(AtomType.Carbon, 2).AddSingleBond(1, -1).AddAtom(AtomType.Oxygen, 1)
        });

        // Sixteen atoms (thirteen carbon, plus one each of oxygen, nitrogen and chlorine) are
        // built over seventeen bond calls. After the oxygen, six Pop calls run together before the
        // next AddSingleBond(0, 1) and the nitrogen. The client key is shared with Nitrous Oxide,
        // GHB and Phencyclidine.
        defineNode(new PuzzleDefinition()
        {
            ID = PuzzleID.Ketamine,
            name = "Ketamine",
            description = StringTable.Get(-320493808),
            client = StringTable.Get(-320495131),
            target = new AtomSoupBuilder().AddAtom(AtomType.Carbon, 0).AddSingleBond(1, 0).AddAtom(AtomType.Carbon, 2).AddSingleBond(1, -1).AddAtom(AtomType.Carbon, 2).AddSingleBond(0, -1).AddAtom(AtomType.Carbon, 2).AddSingleBond(-1, 0).AddAtom(AtomType.Carbon, 2).AddSingleBond(-1, 1)
                .AddAtom(AtomType.Carbon, 0).AddSingleBond(0, 1).Pop().AddDoubleBond(-1, 0).AddAtom(AtomType.Oxygen, 0).Pop().Pop().Pop().Pop().Pop().Pop().AddSingleBond(0, 1).AddAtom(AtomType.Nitrogen, 1).AddSingleBond(1, 0)
                .AddAtom(AtomType.Carbon, 3).Pop().Pop().AddSingleBond(-1, 1).AddAtom(AtomType.Carbon, 0).AddDoubleBond(0, 1).AddAtom(AtomType.Carbon, 1).AddSingleBond(-1, 1).AddAtom(AtomType.Carbon, 1).AddDoubleBond(-1, 0).AddAtom(AtomType.Carbon, 1)
                .AddSingleBond(0, -1).AddAtom(AtomType.Carbon, 1).AddDoubleBond(1, -1).AddAtom(AtomType.Carbon, 0).AddSingleBond(1, 0).Pop().AddSingleBond(0, -1).AddAtom(AtomType.Chlorine, 0)
        });

        // The chain opens with a double bond. Thirteen atoms (twelve carbon, one oxygen) are built
        // over thirteen bond calls, and the oxygen is added last, after a run of seven Pop calls.
        // The client key is shared with Lidocaine, Dimethyl Ether, Chloroform and Sulfur
        // Hexafluoride.
        defineNode(new PuzzleDefinition()
        {
            ID = PuzzleID.Propofol,
            name = "Propofol",
            description = StringTable.Get(-320493776),
            client = StringTable.Get(-320493754),
            target = new AtomSoupBuilder().AddAtom(AtomType.Carbon, 0).AddDoubleBond(1, 0).AddAtom(AtomType.Carbon, 0).AddSingleBond(0, 1).AddAtom(AtomType.Carbon, 1).AddSingleBond(1, 0).AddAtom(AtomType.Carbon, 3).Pop().AddSingleBond(-1, 1).AddAtom(AtomType.Carbon, 3).Pop().Pop()
                .AddSingleBond(1, -1).AddAtom(AtomType.Carbon, 1).AddDoubleBond(0, -1).AddAtom(AtomType.Carbon, 1).AddSingleBond(-1, 0).AddAtom(AtomType.Carbon, 1).AddDoubleBond(-1, 1).AddAtom(AtomType.Carbon, 0).AddSingleBond(0, 1).Pop().AddSingleBond(-1, 0).AddAtom(AtomType.Carbon, 1)
                .AddSingleBond(-1, 1).AddAtom(AtomType.Carbon, 3).Pop().AddSingleBond(0, -1).AddAtom(AtomType.Carbon, 3).Pop().Pop().Pop().Pop().Pop().Pop().Pop().AddSingleBond(-1, 1).AddAtom(AtomType.Oxygen, 1)
        });

        // coverName is a literal string, and hexRotation is set before target, the reverse of the
        // MDMA entry. Fourteen atoms (twelve carbon, two nitrogen) are built over fifteen bond
        // calls, with one run of five Pop calls and a later run of six. The client key is shared
        // with Fluoperazine.
        defineNode(new PuzzleDefinition()
        {
            ID = PuzzleID.DMT,
            name = "DMT",
            coverName = "N,N-DMT",
            description = StringTable.Get(-320493710),
            client = StringTable.Get(-320493693),
            hexRotation = HexRotation.R120,
            target = new AtomSoupBuilder().AddAtom(AtomType.Carbon, 2).AddSingleBond(0, 1).AddAtom(AtomType.Carbon, 0).AddSingleBond(1, 0).AddAtom(AtomType.Carbon, 0).AddSingleBond(0, 1).AddAtom(AtomType.Carbon, 0).AddDoubleBond(1, 0).AddAtom(AtomType.Carbon, 1).AddSingleBond(1, -1).AddAtom(AtomType.Carbon, 1).AddDoubleBond(0, -1)
                .AddAtom(AtomType.Carbon, 1).AddSingleBond(-1, 0).AddAtom(AtomType.Carbon, 1).AddDoubleBond(-1, 1).Pop().Pop().Pop().Pop().Pop().AddSingleBond(-1, 0).AddAtom(AtomType.Nitrogen, 1).AddSingleBond(-1, 0).AddAtom(AtomType.Carbon, 1)
                .AddDoubleBond(1, -1).Pop().Pop().Pop().Pop().Pop().Pop().AddSingleBond(-1, 0).AddAtom(AtomType.Carbon, 2).AddSingleBond(0, -1).AddAtom(AtomType.Nitrogen, 0).AddSingleBond(-1, 0).AddAtom(AtomType.Carbon, 3)
                .Pop().AddSingleBond(1, -1).AddAtom(AtomType.Carbon, 3)
        });

        // Eighteen atoms (seventeen carbon, one nitrogen) are built over twenty bond calls. Three
        // of them have no atom after them: the AddSingleBond(0, 1) and the AddSingleBond(1, -1)
        // that each precede a Pop run, and the closing AddDoubleBond(0, 1). The client key is
        // shared with Nitrous Oxide, GHB and Ketamine.
        defineNode(new PuzzleDefinition()
        {
            ID = PuzzleID.Phencyclidine,
            name = "Phencyclidine",
            description = StringTable.Get(-320493655),
            client = StringTable.Get(-320495131),
            target = new AtomSoupBuilder().AddAtom(AtomType.Carbon, 0).AddSingleBond(1, 0).AddAtom(AtomType.Carbon, 2).AddSingleBond(1, -1).AddAtom(AtomType.Carbon, 2).AddSingleBond(0, -1).AddAtom(AtomType.Carbon, 2).AddSingleBond(-1, 0).AddAtom(AtomType.Carbon, 2).AddSingleBond(-1, 1)
                .AddAtom(AtomType.Carbon, 2).AddSingleBond(0, 1).Pop().Pop().Pop().Pop().Pop().Pop().AddSingleBond(0, 1).AddAtom(AtomType.Nitrogen, 0).AddSingleBond(1, 0).AddAtom(AtomType.Carbon, 2).AddSingleBond(0, 1)
                .AddAtom(AtomType.Carbon, 2).AddSingleBond(-1, 1).AddAtom(AtomType.Carbon, 2).AddSingleBond(-1, 0).AddAtom(AtomType.Carbon, 2).AddSingleBond(0, -1).AddAtom(AtomType.Carbon, 2).AddSingleBond(1, -1).Pop().Pop().Pop().Pop()
                .Pop().Pop().Pop().AddSingleBond(-1, 0).AddAtom(AtomType.Carbon, 0).AddSingleBond(-1, 1).AddAtom(AtomType.Carbon, 1).AddDoubleBond(-1, 0).AddAtom(AtomType.Carbon, 1).AddSingleBond(0, -1).AddAtom(AtomType.Carbon, 1).AddDoubleBond(1, -1)
                .AddAtom(AtomType.Carbon, 1).AddSingleBond(1, 0).AddAtom(AtomType.Carbon, 1).AddDoubleBond(0, 1)
        });

        // Ten atoms (nine carbon, one nitrogen) are built with ten bond calls; only the
        // AddDoubleBond(-1, 1) before the run of six Pop calls lacks a following atom. The client
        // key is shared with Methylhexanamine, Benzylpiperazine, Caffeine and Nicotine.
        defineNode(new PuzzleDefinition()
        {
            ID = PuzzleID.Amphetamine,
            name = "Amphetamine",
            description = StringTable.Get(-320493623),
            client = StringTable.Get(-320493604),
            target = new AtomSoupBuilder().AddAtom(AtomType.Carbon, 0).AddSingleBond(0, 1).AddAtom(AtomType.Carbon, 1).AddDoubleBond(1, 0).AddAtom(AtomType.Carbon, 1).AddSingleBond(1, -1).AddAtom(AtomType.Carbon, 1).AddDoubleBond(0, -1).AddAtom(AtomType.Carbon, 1)
                .AddSingleBond(-1, 0).AddAtom(AtomType.Carbon, 1).AddDoubleBond(-1, 1).Pop().Pop().Pop().Pop().Pop().Pop().AddSingleBond(-1, 0).AddAtom(AtomType.Carbon, 2).AddSingleBond(-1, 1).AddAtom(AtomType.Carbon, 1)
                .AddSingleBond(0, 1).AddAtom(AtomType.Carbon, 3).Pop().AddSingleBond(-1, 0).AddAtom(AtomType.Nitrogen, 2)
        });

        // Thirteen atoms: eight carbon, three oxygen and two nitrogen. Each of the three double
        // bonds is followed by an oxygen. The one bond call without an atom is the
        // AddSingleBond(0, 1) directly before a Pop. The client key is shared with Ethanol,
        // Methaqualone, Chloral Hydrate and Ethchlorvynol.
        defineNode(new PuzzleDefinition()
        {
            ID = PuzzleID.Barbital,
            name = "Barbital",
            description = StringTable.Get(-320493571),
            client = StringTable.Get(-320495180),
            target = new AtomSoupBuilder().AddAtom(AtomType.Carbon, 0).AddSingleBond(0, 1).AddAtom(AtomType.Carbon, 2).AddSingleBond(1, 0).AddAtom(AtomType.Carbon, 3).Pop().Pop().AddSingleBond(-1, 1).AddAtom(AtomType.Carbon, 0).AddDoubleBond(0, 1)
                .AddAtom(AtomType.Oxygen, 0).Pop().AddSingleBond(-1, 0).AddAtom(AtomType.Nitrogen, 1).AddSingleBond(0, -1).AddAtom(AtomType.Carbon, 0).AddDoubleBond(-1, 0).AddAtom(AtomType.Oxygen, 0).Pop().AddSingleBond(1, -1).AddAtom(AtomType.Nitrogen, 1)
                .AddSingleBond(1, 0).AddAtom(AtomType.Carbon, 0).AddSingleBond(0, 1).Pop().AddDoubleBond(1, -1).AddAtom(AtomType.Oxygen, 0).Pop().Pop().Pop().Pop().Pop().Pop().AddSingleBond(1, -1)
                .AddAtom(AtomType.Carbon, 2).AddSingleBond(1, 0).AddAtom(AtomType.Carbon, 3)
        });

        // coverName is a literal string. Eight atoms (seven carbon, one nitrogen) are joined by
        // seven single bonds, so the chain has no double bond and no bond call without an atom.
        // The client key is shared with Amphetamine, Benzylpiperazine, Caffeine and Nicotine.
        defineNode(new PuzzleDefinition()
        {
            ID = PuzzleID.Methylhexanamine,
            name = "Methylhexanamine",
            coverName = "5-MHA",
            description = StringTable.Get(-320494033),
            client = StringTable.Get(-320493604),
            target = new AtomSoupBuilder().AddAtom(AtomType.Carbon, 2).AddSingleBond(1, 0).AddAtom(AtomType.Carbon, 1).AddSingleBond(0, 1).AddAtom(AtomType.Nitrogen, 2).Pop().AddSingleBond(1, -1).AddAtom(AtomType.Carbon, 3).Pop().Pop().AddSingleBond(-1, 1)
                .AddAtom(AtomType.Carbon, 1).AddSingleBond(0, 1).AddAtom(AtomType.Carbon, 3).Pop().AddSingleBond(-1, 0).AddAtom(AtomType.Carbon, 2).AddSingleBond(0, -1).AddAtom(AtomType.Carbon, 3)
        });

        // Fourteen atoms (eight carbon, four nitrogen, two oxygen) are built over fifteen bond
        // calls; the two bond calls that go straight into Pop have no atom after them. Both double
        // bonds are followed by an oxygen. The client key is shared with Diazepam.
        defineNode(new PuzzleDefinition()
        {
            ID = PuzzleID.Mebicar,
            name = "Mebicar",
            description = StringTable.Get(-320494016),
            client = StringTable.Get(-320494000),
            target = new AtomSoupBuilder().AddAtom(AtomType.Carbon, 1).AddSingleBond(0, 1).AddAtom(AtomType.Nitrogen, 0).AddSingleBond(-1, 1).AddAtom(AtomType.Carbon, 3).Pop().AddSingleBond(1, -1).AddAtom(AtomType.Carbon, 0).AddDoubleBond(0, 1).AddAtom(AtomType.Oxygen, 0)
                .Pop().AddSingleBond(1, -1).AddAtom(AtomType.Nitrogen, 0).AddSingleBond(1, 0).AddAtom(AtomType.Carbon, 3).Pop().AddSingleBond(-1, 0).AddAtom(AtomType.Carbon, 1).AddSingleBond(-1, 1).Pop().AddSingleBond(0, -1)
                .AddAtom(AtomType.Nitrogen, 0).AddSingleBond(-1, 1).AddAtom(AtomType.Carbon, 0).AddSingleBond(-1, 1).AddAtom(AtomType.Nitrogen, 0).AddSingleBond(1, 0).Pop().AddSingleBond(-1, 0).AddAtom(AtomType.Carbon, 3).Pop().Pop().AddDoubleBond(0, -1)
                .AddAtom(AtomType.Oxygen, 0).Pop().Pop().AddSingleBond(1, -1).AddAtom(AtomType.Carbon, 3)
        });

        // Nine atoms, in which nitrogen outnumbers carbon five to four, are joined by eight bond
        // calls, each followed by an atom. Both double bonds lead to AddAtom(AtomType.Nitrogen,
        // 1), and the chain ends on that nitrogen rather than on a bond call.
        defineNode(new PuzzleDefinition()
        {
            ID = PuzzleID.Metformin,
            name = "Metformin",
            description = StringTable.Get(-320493965),
            client = StringTable.Get(-320493951),
            target = new AtomSoupBuilder().AddAtom(AtomType.Nitrogen, 1).AddSingleBond(1, 0).AddAtom(AtomType.Carbon, 0).AddSingleBond(0, 1).AddAtom(AtomType.Nitrogen, 0).AddSingleBond(1, 0).AddAtom(AtomType.Carbon, 3).Pop().AddSingleBond(-1, 1).AddAtom(AtomType.Carbon, 3)
                .Pop().Pop().AddDoubleBond(1, -1).AddAtom(AtomType.Nitrogen, 1).Pop().Pop().AddSingleBond(0, -1).AddAtom(AtomType.Carbon, 0).AddSingleBond(-1, 0).AddAtom(AtomType.Nitrogen, 2).Pop().AddDoubleBond(1, -1)
                .AddAtom(AtomType.Nitrogen, 1)
        });

        // hexRotation is R120, as in DMT and Dapsone. Besides carbon, the chain adds two chlorine
        // atoms and one nitrogen, and it ends on an AddDoubleBond(-1, 1) with no atom after it.
        // The client key is shared with Tranylcypromine and Mianserin.
        defineNode(new PuzzleDefinition()
        {
            ID = PuzzleID.Sertraline,
            name = "Sertraline",
            description = StringTable.Get(-320493907),
            client = StringTable.Get(-320495478),
            hexRotation = HexRotation.R120,
            target = new AtomSoupBuilder().AddAtom(AtomType.Carbon, 0).AddSingleBond(0, 1).AddAtom(AtomType.Carbon, 1).AddSingleBond(1, 0).AddAtom(AtomType.Carbon, 0).AddSingleBond(0, 1).AddAtom(AtomType.Carbon, 1).AddDoubleBond(1, 0).AddAtom(AtomType.Carbon, 1).AddSingleBond(1, -1).AddAtom(AtomType.Carbon, 0)
                .AddSingleBond(1, 0).AddAtom(AtomType.Chlorine, 0).Pop().AddDoubleBond(0, -1).AddAtom(AtomType.Carbon, 0).AddSingleBond(-1, 0).AddAtom(AtomType.Carbon, 1).AddDoubleBond(-1, 1).Pop().Pop().AddSingleBond(1, -1).AddAtom(AtomType.Chlorine, 0)
                .Pop().Pop().Pop().Pop().Pop().Pop().AddSingleBond(-1, 1).AddAtom(AtomType.Carbon, 2).AddSingleBond(-1, 0).AddAtom(AtomType.Carbon, 2).AddSingleBond(0, -1).AddAtom(AtomType.Carbon, 1).AddSingleBond(-1, 0)
                .AddAtom(AtomType.Nitrogen, 1).AddSingleBond(-1, 1).AddAtom(AtomType.Carbon, 3).Pop().Pop().AddSingleBond(1, -1).AddAtom(AtomType.Carbon, 0).AddSingleBond(1, 0).Pop().AddDoubleBond(0, -1).AddAtom(AtomType.Carbon, 1).AddSingleBond(1, -1)
                .AddAtom(AtomType.Carbon, 1).AddDoubleBond(1, 0).AddAtom(AtomType.Carbon, 1).AddSingleBond(0, 1).AddAtom(AtomType.Carbon, 1).AddDoubleBond(-1, 1)
        });

        // Thirteen atoms (nine carbon, four oxygen) are built over thirteen bond calls; only the
        // AddDoubleBond(-1, 1) before the five Pop calls has no atom after it. The client key is
        // shared with Paracetamol.
        defineNode(new PuzzleDefinition()
        {
            ID = PuzzleID.Aspirin,
            name = "Aspirin",
            description = StringTable.Get(-320493886),
            client = StringTable.Get(-320493871),
            target = new AtomSoupBuilder().AddAtom(AtomType.Carbon, 0).AddSingleBond(0, 1).AddAtom(AtomType.Carbon, 0).AddDoubleBond(1, 0).AddAtom(AtomType.Carbon, 1).AddSingleBond(1, -1).AddAtom(AtomType.Carbon, 1).AddDoubleBond(0, -1).AddAtom(AtomType.Carbon, 1).AddSingleBond(-1, 0)
                .AddAtom(AtomType.Carbon, 1).AddDoubleBond(-1, 1).Pop().Pop().Pop().Pop().Pop().AddSingleBond(-1, 1).AddAtom(AtomType.Carbon, 0).AddSingleBond(0, 1).AddAtom(AtomType.Oxygen, 1).Pop().AddDoubleBond(-1, 0)
                .AddAtom(AtomType.Oxygen, 0).Pop().Pop().Pop().AddSingleBond(-1, 0).AddAtom(AtomType.Oxygen, 0).AddSingleBond(0, -1).AddAtom(AtomType.Carbon, 0).AddSingleBond(-1, 0).AddAtom(AtomType.Carbon, 3).Pop().AddDoubleBond(1, -1)
                .AddAtom(AtomType.Oxygen, 0)
        });

        // hexRotation is R60. A run of seven Pop calls comes before the single bond to the only
        // sulfur, which is immediately followed by a double bond to an oxygen. Nitrogen appears
        // once, as AddAtom(AtomType.Nitrogen, 2). The client key is shared with Piracetam and
        // Neramexane.
        defineNode(new PuzzleDefinition()
        {
            ID = PuzzleID.Modafinil,
            name = "Modafinil",
            description = StringTable.Get(-320493839),
            client = StringTable.Get(-320494336),
            hexRotation = HexRotation.R60,
            target = new AtomSoupBuilder().AddAtom(AtomType.Carbon, 1).AddSingleBond(1, 0).AddAtom(AtomType.Carbon, 0).AddDoubleBond(0, 1).AddAtom(AtomType.Carbon, 1).AddSingleBond(1, 0).AddAtom(AtomType.Carbon, 1).AddDoubleBond(1, -1).AddAtom(AtomType.Carbon, 1).AddSingleBond(0, -1).AddAtom(AtomType.Carbon, 1)
                .AddDoubleBond(-1, 0).AddAtom(AtomType.Carbon, 1).AddSingleBond(-1, 1).Pop().Pop().Pop().Pop().Pop().Pop().Pop().AddSingleBond(-1, 1).AddAtom(AtomType.Sulfur, 0).AddDoubleBond(0, 1).AddAtom(AtomType.Oxygen, 0)
                .Pop().AddSingleBond(-1, 0).AddAtom(AtomType.Carbon, 2).AddSingleBond(-1, 1).AddAtom(AtomType.Carbon, 0).AddDoubleBond(0, 1).AddAtom(AtomType.Oxygen, 0).Pop().AddSingleBond(-1, 0).AddAtom(AtomType.Nitrogen, 2).Pop().Pop().Pop()
                .Pop().AddSingleBond(0, -1).AddAtom(AtomType.Carbon, 0).AddSingleBond(-1, 0).AddAtom(AtomType.Carbon, 1).AddDoubleBond(0, -1).AddAtom(AtomType.Carbon, 1).AddSingleBond(1, -1).AddAtom(AtomType.Carbon, 1).AddDoubleBond(1, 0).AddAtom(AtomType.Carbon, 1).AddSingleBond(0, 1)
                .AddAtom(AtomType.Carbon, 1).AddDoubleBond(-1, 1)
        });

        // hexRotation is R300, as in MDMA, Pyridoxal Phosphate and Bithionol. There are three
        // oxygen atoms, each added as AddAtom(AtomType.Oxygen, 1), and one nitrogen. The chain
        // ends on the last of those oxygens.
        defineNode(new PuzzleDefinition()
        {
            ID = PuzzleID.Epinephrine,
            name = "Epinephrine",
            description = StringTable.Get(-320494302),
            client = StringTable.Get(-320494285),
            hexRotation = HexRotation.R300,
            target = new AtomSoupBuilder().AddAtom(AtomType.Carbon, 0).AddSingleBond(0, 1).AddAtom(AtomType.Carbon, 1).AddDoubleBond(1, 0).AddAtom(AtomType.Carbon, 1).AddSingleBond(1, -1).AddAtom(AtomType.Carbon, 0).AddSingleBond(1, 0).AddAtom(AtomType.Oxygen, 1).Pop().AddDoubleBond(0, -1)
                .AddAtom(AtomType.Carbon, 0).AddSingleBond(-1, 0).AddAtom(AtomType.Carbon, 1).AddDoubleBond(-1, 1).Pop().Pop().AddSingleBond(1, -1).AddAtom(AtomType.Oxygen, 1).Pop().Pop().Pop().Pop().Pop()
                .AddSingleBond(-1, 0).AddAtom(AtomType.Carbon, 1).AddSingleBond(-1, 1).AddAtom(AtomType.Carbon, 2).AddSingleBond(-1, 0).AddAtom(AtomType.Nitrogen, 1).AddSingleBond(-1, 1).AddAtom(AtomType.Carbon, 3).Pop().Pop().Pop().AddSingleBond(0, -1)
                .AddAtom(AtomType.Oxygen, 1)
        });

        // Nine atoms (five carbon, three nitrogen, one oxygen) are built with nine bond calls, and
        // the closing AddSingleBond(0, 1) has no atom after it. The client key is shared with
        // Dapsone and Fosfomycin.
        defineNode(new PuzzleDefinition()
        {
            ID = PuzzleID.Pyrazinamide,
            name = "Pyrazinamide",
            description = StringTable.Get(-320494254),
            client = StringTable.Get(-320494240),
            target = new AtomSoupBuilder().AddAtom(AtomType.Carbon, 0).AddSingleBond(1, 0).AddAtom(AtomType.Carbon, 0).AddSingleBond(0, 1).AddAtom(AtomType.Nitrogen, 2).Pop().AddDoubleBond(1, -1).AddAtom(AtomType.Oxygen, 0).Pop().Pop().AddDoubleBond(-1, 1)
                .AddAtom(AtomType.Nitrogen, 0).AddSingleBond(-1, 0).AddAtom(AtomType.Carbon, 1).AddDoubleBond(0, -1).AddAtom(AtomType.Carbon, 1).AddSingleBond(1, -1).AddAtom(AtomType.Nitrogen, 0).AddDoubleBond(1, 0).AddAtom(AtomType.Carbon, 1).AddSingleBond(0, 1)
        });

        // This is the first entry to set referenceRotation. Like every later entry that sets it,
        // it leaves reference and referenceOffset unset. The chain opens with a double bond to
        // oxygen and ends on AddSingleBond(-1, 1). The client key is shared with Propofol,
        // Dimethyl Ether, Chloroform and Sulfur Hexafluoride.
        defineNode(new PuzzleDefinition()
        {
            ID = PuzzleID.Lidocaine,
            name = "Lidocaine",
            description = StringTable.Get(-320494205),
            client = StringTable.Get(-320493754),
            referenceRotation = HexRotation.R300,
            target = new AtomSoupBuilder().AddAtom(AtomType.Carbon, 0).AddDoubleBond(1, 0).AddAtom(AtomType.Oxygen, 0).Pop().AddSingleBond(-1, 1).AddAtom(AtomType.Carbon, 2).AddSingleBond(0, 1).AddAtom(AtomType.Nitrogen, 0).AddSingleBond(1, 0).AddAtom(AtomType.Carbon, 2)
                .AddSingleBond(0, 1).AddAtom(AtomType.Carbon, 3).Pop().Pop().AddSingleBond(-1, 1).AddAtom(AtomType.Carbon, 2).AddSingleBond(0, 1).AddAtom(AtomType.Carbon, 3).Pop().Pop().Pop().Pop().AddSingleBond(0, -1)
                .AddAtom(AtomType.Nitrogen, 1).AddSingleBond(0, -1).AddAtom(AtomType.Carbon, 0).AddDoubleBond(-1, 0).AddAtom(AtomType.Carbon, 0).AddSingleBond(-1, 1).AddAtom(AtomType.Carbon, 3).Pop().AddSingleBond(0, -1).AddAtom(AtomType.Carbon, 1).AddDoubleBond(1, -1)
                .AddAtom(AtomType.Carbon, 1).AddSingleBond(1, 0).AddAtom(AtomType.Carbon, 1).AddDoubleBond(0, 1).AddAtom(AtomType.Carbon, 0).AddSingleBond(1, 0).AddAtom(AtomType.Carbon, 3).Pop().AddSingleBond(-1, 1)
        });

        // coverName is a literal string and referenceRotation is R60. The chain has two sulfur
        // atoms and one nitrogen. The nitrogen is followed by two single bonds to
        // AddAtom(AtomType.Carbon, 3), each closed by a Pop, and the chain ends on
        // AddDoubleBond(-1, 1).
        defineNode(new PuzzleDefinition()
        {
            ID = PuzzleID.Dimethylthiambutene,
            name = "Dimethylthiambutene",
            coverName = "Sedotussin DM",
            description = StringTable.Get(-320494151),
            client = StringTable.Get(-320494135),
            referenceRotation = HexRotation.R60,
            target = new AtomSoupBuilder().AddAtom(AtomType.Carbon, 0).AddSingleBond(1, 0).AddAtom(AtomType.Carbon, 0).AddSingleBond(1, 0).AddAtom(AtomType.Sulfur, 0).AddSingleBond(1, -1).AddAtom(AtomType.Carbon, 1).AddDoubleBond(0, -1)
                .AddAtom(AtomType.Carbon, 1).AddSingleBond(-1, 1).AddAtom(AtomType.Carbon, 1).AddDoubleBond(-1, 1).Pop().Pop().Pop().Pop().Pop().Pop().AddDoubleBond(-1, 1).AddAtom(AtomType.Carbon, 1).AddSingleBond(0, 1)
                .AddAtom(AtomType.Carbon, 1).AddSingleBond(1, 0).AddAtom(AtomType.Carbon, 3).Pop().AddSingleBond(-1, 1).AddAtom(AtomType.Nitrogen, 0).AddSingleBond(0, 1).AddAtom(AtomType.Carbon, 3).Pop().AddSingleBond(-1, 0).AddAtom(AtomType.Carbon, 3).Pop()
                .Pop().Pop().Pop().AddSingleBond(0, -1).AddAtom(AtomType.Carbon, 0).AddSingleBond(0, -1).AddAtom(AtomType.Sulfur, 0).AddSingleBond(1, -1).AddAtom(AtomType.Carbon, 1).AddDoubleBond(1, 0).AddAtom(AtomType.Carbon, 1)
                .AddSingleBond(-1, 1).AddAtom(AtomType.Carbon, 1).AddDoubleBond(-1, 1)
        });

        // Ten atoms (six carbon, four oxygen) are built over ten bond calls. The AddDoubleBond(0,
        // 1) before the two Pop calls has no atom after it, and the chain ends on a double bond to
        // oxygen. The client key is shared with Dimercaprol.
        defineNode(new PuzzleDefinition()
        {
            ID = PuzzleID.KojicAcid,
            name = "Kojic Acid",
            description = StringTable.Get(-320494097),
            client = StringTable.Get(-320495371),
            target = new AtomSoupBuilder().AddAtom(AtomType.Carbon, 0).AddSingleBond(1, 0).AddAtom(AtomType.Carbon, 2).AddSingleBond(1, -1).AddAtom(AtomType.Oxygen, 1).Pop().Pop().AddSingleBond(-1, 1).AddAtom(AtomType.Oxygen, 0).AddSingleBond(-1, 0)
                .AddAtom(AtomType.Carbon, 1).AddDoubleBond(0, -1).AddAtom(AtomType.Carbon, 0).AddSingleBond(-1, 0).AddAtom(AtomType.Oxygen, 1).Pop().AddSingleBond(1, -1).AddAtom(AtomType.Carbon, 0).AddSingleBond(1, 0).AddAtom(AtomType.Carbon, 1)
                .AddDoubleBond(0, 1).Pop().Pop().AddDoubleBond(0, -1).AddAtom(AtomType.Oxygen, 0)
        });

        // coverName is a literal string. There are four atoms: a sulfur first, then an oxygen by a
        // double bond and two AddAtom(AtomType.Carbon, 3) by single bonds. A Pop follows the
        // oxygen and the first carbon.
        defineNode(new PuzzleDefinition()
        {
            ID = PuzzleID.DMSO,
            name = "DMSO",
            coverName = "Dimethyl Sulfoxide",
            description = StringTable.Get(-320494562),
            client = StringTable.Get(-320494547),
            target = new AtomSoupBuilder().AddAtom(AtomType.Sulfur, 0).AddDoubleBond(0, 1).AddAtom(AtomType.Oxygen, 0).Pop().AddSingleBond(-1, 0).AddAtom(AtomType.Carbon, 3).Pop().AddSingleBond(1, -1).AddAtom(AtomType.Carbon, 3)
        });

        // Five atoms (one oxygen, four carbon) are joined by four single bonds, and every bond
        // call is followed by an atom. The client key is shared with Propofol, Lidocaine,
        // Chloroform and Sulfur Hexafluoride.
        defineNode(new PuzzleDefinition()
        {
            ID = PuzzleID.DimethylEther,
            name = "Dimethyl Ether",
            description = StringTable.Get(-320494511),
            client = StringTable.Get(-320493754),
            target = new AtomSoupBuilder().AddAtom(AtomType.Oxygen, 0).AddSingleBond(1, 0).AddAtom(AtomType.Carbon, 2).AddSingleBond(1, -1).AddAtom(AtomType.Carbon, 3).Pop().Pop().AddSingleBond(-1, 1).AddAtom(AtomType.Carbon, 2).AddSingleBond(-1, 0)
                .AddAtom(AtomType.Carbon, 3)
        });

        // Ten atoms (six carbon, two nitrogen, two oxygen) are built over ten bond calls. The
        // AddSingleBond(1, -1) before five Pop calls has no atom after it, and both double bonds
        // lead to oxygen. The client key is shared with Modafinil and Neramexane.
        defineNode(new PuzzleDefinition()
        {
            ID = PuzzleID.Piracetam,
            name = "Piracetam",
            description = StringTable.Get(-320494476),
            client = StringTable.Get(-320494336),
            target = new AtomSoupBuilder().AddAtom(AtomType.Nitrogen, 0).AddSingleBond(1, 0).AddAtom(AtomType.Carbon, 0).AddDoubleBond(1, 0).AddAtom(AtomType.Oxygen, 0).Pop().AddSingleBond(-1, 1).AddAtom(AtomType.Carbon, 2).AddSingleBond(-1, 1).AddAtom(AtomType.Carbon, 2)
                .AddSingleBond(0, -1).AddAtom(AtomType.Carbon, 2).AddSingleBond(1, -1).Pop().Pop().Pop().Pop().Pop().AddSingleBond(0, -1).AddAtom(AtomType.Carbon, 2).AddSingleBond(-1, 0).AddAtom(AtomType.Carbon, 0).AddSingleBond(-1, 1)
                .AddAtom(AtomType.Nitrogen, 2).Pop().AddDoubleBond(0, -1).AddAtom(AtomType.Oxygen, 0)
        });

        // There are four atoms: one carbon and three chlorine, joined by three single bonds with
        // offsets (-1, 0), (0, -1) and (1, -1). A Pop comes before the second and third bonds.
        defineNode(new PuzzleDefinition()
        {
            ID = PuzzleID.Chloroform,
            name = "Chloroform",
            description = StringTable.Get(-320494441),
            client = StringTable.Get(-320493754),
            target = new AtomSoupBuilder().AddAtom(AtomType.Carbon, 1).AddSingleBond(-1, 0).AddAtom(AtomType.Chlorine, 0).Pop().AddSingleBond(0, -1).AddAtom(AtomType.Chlorine, 0).Pop().AddSingleBond(1, -1).AddAtom(AtomType.Chlorine, 0)
        });

        // There is no target, description or client; only ID, name and IsBrowseSolutions are set.
        // The same name is used by SolitaireBonus, which is allowed because defineNode checks
        // duplicates by ID, not by name.
        defineNode(new PuzzleDefinition()
        {
            ID = PuzzleID.SolitaireMain,
            name = "Solitaire",
            IsBrowseSolutions = true
        });

        // This matches the previous entry except for its ID, so the two share a display name but
        // occupy different slots.
        defineNode(new PuzzleDefinition()
        {
            ID = PuzzleID.SolitaireBonus,
            name = "Solitaire",
            IsBrowseSolutions = true
        });

        // Ten atoms (eight carbon, one oxygen, one nitrogen) are joined by nine bond calls, each
        // followed by an atom. The one double bond leads to the oxygen. The client key is shared
        // with Lamotrigine.
        defineNode(new PuzzleDefinition()
        {
            ID = PuzzleID.Valnoctamide,
            name = "Valnoctamide",
            description = StringTable.Get(-320494396),
            client = StringTable.Get(-320494390),
            target = new AtomSoupBuilder().AddAtom(AtomType.Carbon, 1).AddSingleBond(0, 1).AddAtom(AtomType.Carbon, 1).AddSingleBond(1, 0).AddAtom(AtomType.Carbon, 2).AddSingleBond(0, 1).AddAtom(AtomType.Carbon, 3).Pop().Pop().AddSingleBond(-1, 1)
                .AddAtom(AtomType.Carbon, 3).Pop().Pop().AddSingleBond(-1, 0).AddAtom(AtomType.Carbon, 0).AddDoubleBond(-1, 1).AddAtom(AtomType.Oxygen, 0).Pop().AddSingleBond(0, -1).AddAtom(AtomType.Nitrogen, 2).Pop().Pop()
                .AddSingleBond(1, -1).AddAtom(AtomType.Carbon, 2).AddSingleBond(1, 0).AddAtom(AtomType.Carbon, 3)
        });

        // This is one of two entries that set both referenceRotation and hexRotation; Bithionol is
        // the other. The chain starts on an oxygen and has a second oxygen and one nitrogen later.
        // A run of seven Pop calls comes before the AddSingleBond(-1, 0) that leads to the first
        // AddAtom(AtomType.Carbon, 2).
        defineNode(new PuzzleDefinition()
        {
            ID = PuzzleID.Propranolol,
            name = "Propranolol",
            description = StringTable.Get(-320494349),
            client = StringTable.Get(-320492797),
            referenceRotation = HexRotation.R300,
            hexRotation = HexRotation.R60,
            target = new AtomSoupBuilder().AddAtom(AtomType.Oxygen, 0).AddSingleBond(0, 1).AddAtom(AtomType.Carbon, 0).AddSingleBond(1, 0).AddAtom(AtomType.Carbon, 0).AddSingleBond(0, 1).AddAtom(AtomType.Carbon, 0).AddDoubleBond(1, 0).AddAtom(AtomType.Carbon, 1).AddSingleBond(1, -1).AddAtom(AtomType.Carbon, 1)
                .AddDoubleBond(0, -1).AddAtom(AtomType.Carbon, 1).AddSingleBond(-1, 0).AddAtom(AtomType.Carbon, 1).AddDoubleBond(-1, 1).Pop().Pop().Pop().Pop().Pop().AddSingleBond(-1, 1).AddAtom(AtomType.Carbon, 1).AddDoubleBond(-1, 0)
                .AddAtom(AtomType.Carbon, 1).AddSingleBond(0, -1).AddAtom(AtomType.Carbon, 1).AddDoubleBond(1, -1).Pop().Pop().Pop().Pop().Pop().Pop().Pop().AddSingleBond(-1, 0).AddAtom(AtomType.Carbon, 2)
                .AddSingleBond(0, -1).AddAtom(AtomType.Carbon, 1).AddSingleBond(-1, 0).AddAtom(AtomType.Oxygen, 1).Pop().AddSingleBond(1, -1).AddAtom(AtomType.Carbon, 2).AddSingleBond(1, 0).AddAtom(AtomType.Nitrogen, 1).AddSingleBond(1, -1).AddAtom(AtomType.Carbon, 1)
                .AddSingleBond(1, 0).AddAtom(AtomType.Carbon, 3).Pop().AddSingleBond(0, -1).AddAtom(AtomType.Carbon, 3)
        });

        // Besides carbon, the atoms include one chlorine, two nitrogen and one oxygen. Twelve Pop
        // calls run together before the AddDoubleBond(-1, 1) on the next line, and the chain ends
        // on a lone AddDoubleBond(1, 0). The client key is shared with Mebicar.
        defineNode(new PuzzleDefinition()
        {
            ID = PuzzleID.Diazepam,
            name = "Diazepam",
            description = StringTable.Get(-320492755),
            client = StringTable.Get(-320494000),
            target = new AtomSoupBuilder().AddAtom(AtomType.Carbon, 0).AddSingleBond(0, 1).AddAtom(AtomType.Carbon, 0).AddSingleBond(1, 0).AddAtom(AtomType.Nitrogen, 0).AddSingleBond(0, 1).AddAtom(AtomType.Carbon, 3).Pop().AddSingleBond(1, -1).AddAtom(AtomType.Carbon, 0)
                .AddDoubleBond(1, 0).AddAtom(AtomType.Oxygen, 0).Pop().AddSingleBond(0, -1).AddAtom(AtomType.Carbon, 2).AddSingleBond(-1, 1).AddAtom(AtomType.Nitrogen, 0).AddDoubleBond(0, -1).AddAtom(AtomType.Carbon, 0).AddSingleBond(-1, 1).Pop()
                .AddSingleBond(0, -1).AddAtom(AtomType.Carbon, 0).AddSingleBond(-1, 0).AddAtom(AtomType.Carbon, 1).AddDoubleBond(0, -1).AddAtom(AtomType.Carbon, 1).AddSingleBond(1, -1).AddAtom(AtomType.Carbon, 1).AddDoubleBond(1, 0).AddAtom(AtomType.Carbon, 1)
                .AddSingleBond(0, 1).AddAtom(AtomType.Carbon, 1).AddDoubleBond(-1, 1).Pop().Pop().Pop().Pop().Pop().Pop().Pop().Pop().Pop().Pop().Pop().Pop()
                .AddDoubleBond(-1, 1).AddAtom(AtomType.Carbon, 1).AddSingleBond(-1, 0).AddAtom(AtomType.Carbon, 1).AddDoubleBond(0, -1).AddAtom(AtomType.Carbon, 0).AddSingleBond(-1, 0).AddAtom(AtomType.Chlorine, 0).Pop().AddSingleBond(1, -1).AddAtom(AtomType.Carbon, 1)
                .AddDoubleBond(1, 0)
        });

        // hexRotation is R120. The chain starts on a sulfur, and two double bonds to oxygen each
        // follow a Pop run: one after two Pop calls, the other at the very end after seven. Both
        // nitrogens are added as AddAtom(AtomType.Nitrogen, 2). The client key is shared with
        // Pyrazinamide and Fosfomycin.
        defineNode(new PuzzleDefinition()
        {
            ID = PuzzleID.Dapsone,
            name = "Dapsone",
            description = StringTable.Get(-320492723),
            client = StringTable.Get(-320494240),
            hexRotation = HexRotation.R120,
            target = new AtomSoupBuilder().AddAtom(AtomType.Sulfur, 0).AddSingleBond(1, 0).AddAtom(AtomType.Carbon, 0).AddSingleBond(0, 1).AddAtom(AtomType.Carbon, 1).AddDoubleBond(1, 0).AddAtom(AtomType.Carbon, 1).AddSingleBond(1, -1).AddAtom(AtomType.Carbon, 0)
                .AddSingleBond(1, 0).AddAtom(AtomType.Nitrogen, 2).Pop().AddDoubleBond(0, -1).AddAtom(AtomType.Carbon, 1).AddSingleBond(-1, 0).AddAtom(AtomType.Carbon, 1).AddDoubleBond(-1, 1).Pop().Pop().Pop().Pop().Pop()
                .Pop().Pop().AddDoubleBond(0, 1).AddAtom(AtomType.Oxygen, 0).Pop().AddSingleBond(-1, 0).AddAtom(AtomType.Carbon, 0).AddDoubleBond(-1, 1).AddAtom(AtomType.Carbon, 1).AddSingleBond(-1, 0).AddAtom(AtomType.Carbon, 1).AddDoubleBond(0, -1)
                .AddAtom(AtomType.Carbon, 0).AddSingleBond(-1, 0).AddAtom(AtomType.Nitrogen, 2).Pop().AddSingleBond(1, -1).AddAtom(AtomType.Carbon, 1).AddDoubleBond(1, 0).AddAtom(AtomType.Carbon, 1).AddSingleBond(0, 1)
                .Pop().Pop().Pop().Pop().Pop().Pop().Pop().AddDoubleBond(0, -1).AddAtom(AtomType.Oxygen, 0)
        });

        // referenceRotation is R120. Each of the three oxygen atoms is followed by a single bond
        // and an AddAtom(AtomType.Carbon, 3). One nitrogen, added as AddAtom(AtomType.Nitrogen,
        // 2), is the only other atom that is not carbon.
        defineNode(new PuzzleDefinition()
        {
            ID = PuzzleID.Mescaline,
            name = "Mescaline",
            description = StringTable.Get(-320492689),
            client = StringTable.Get(-320492673),
            referenceRotation = HexRotation.R120,
            target = new AtomSoupBuilder().AddAtom(AtomType.Carbon, 1).AddSingleBond(-1, 1).AddAtom(AtomType.Carbon, 0).AddSingleBond(0, 1).AddAtom(AtomType.Carbon, 2).AddSingleBond(1, 0).AddAtom(AtomType.Carbon, 2).AddSingleBond(0, 1).AddAtom(AtomType.Nitrogen, 2).Pop().Pop()
                .Pop().AddDoubleBond(-1, 0).AddAtom(AtomType.Carbon, 1).AddSingleBond(0, -1).AddAtom(AtomType.Carbon, 0).AddSingleBond(-1, 0).AddAtom(AtomType.Oxygen, 0).AddSingleBond(-1, 1).AddAtom(AtomType.Carbon, 3).Pop().Pop().AddDoubleBond(1, -1)
                .AddAtom(AtomType.Carbon, 0).AddSingleBond(1, 0).AddAtom(AtomType.Carbon, 0).AddDoubleBond(0, 1).Pop().AddSingleBond(1, -1).AddAtom(AtomType.Oxygen, 0).AddSingleBond(0, -1).AddAtom(AtomType.Carbon, 3).Pop().Pop().Pop().AddSingleBond(0, -1)
                .AddAtom(AtomType.Oxygen, 0).AddSingleBond(-1, 0).AddAtom(AtomType.Carbon, 3)
        });

        // coverName is a literal string. There are two nitrogen atoms and the rest are carbon. A
        // run of seven Pop calls sits between an AddSingleBond(0, 1) with no atom and the
        // AddSingleBond(1, -1) that follows, and the chain ends on AddDoubleBond(0, 1).
        defineNode(new PuzzleDefinition()
        {
            ID = PuzzleID.Benzylpiperazine,
            name = "Benzylpiperazine",
            coverName = "BZP",
            description = StringTable.Get(-320492629),
            client = StringTable.Get(-320493604),
            target = new AtomSoupBuilder().AddAtom(AtomType.Carbon, 2).AddSingleBond(-1, 0).AddAtom(AtomType.Nitrogen, 0).AddSingleBond(-1, 1).AddAtom(AtomType.Carbon, 2).AddSingleBond(-1, 0).AddAtom(AtomType.Carbon, 2).AddSingleBond(0, -1).AddAtom(AtomType.Nitrogen, 1).AddSingleBond(1, -1)
                .AddAtom(AtomType.Carbon, 2).AddSingleBond(1, 0).AddAtom(AtomType.Carbon, 2).AddSingleBond(0, 1).Pop().Pop().Pop().Pop().Pop().Pop().Pop().AddSingleBond(1, -1).AddAtom(AtomType.Carbon, 0)
                .AddSingleBond(1, 0).AddAtom(AtomType.Carbon, 1).AddDoubleBond(1, -1).AddAtom(AtomType.Carbon, 1).AddSingleBond(0, -1).AddAtom(AtomType.Carbon, 1).AddDoubleBond(-1, 0).AddAtom(AtomType.Carbon, 1).AddSingleBond(-1, 1).AddAtom(AtomType.Carbon, 1).AddDoubleBond(0, 1)
        });

        // This menu entry has no target; only ID, name and IsNextCardBundle are set.
        defineNode(new PuzzleDefinition()
        {
            ID = PuzzleID.SwitchToBonus,
            name = "Switching to 9 of 10 Clubs",
            IsNextCardBundle = true
        });

        // This is the counterpart to SwitchToBonus and sets IsPreviousCardBundle instead.
        defineNode(new PuzzleDefinition()
        {
            ID = PuzzleID.SwitchToMain,
            name = "Switching to Solitaire",
            IsPreviousCardBundle = true
        });

        // It is registered with an empty name and IsNotAvailable and nothing else. It still fills
        // its ID's slot, so GetDefinition returns it and AllPuzzleIds yields it.
        defineNode(new PuzzleDefinition()
        {
            ID = PuzzleID.Placeholder,
            name = "",
            IsNotAvailable = true
        });

        // This is the first entry marked IsHidden; from here on, molecule entries set
        // bonusDescription and leave description unset. hexRotation is R240, and the chain ends on
        // AddSingleBond(1, -1) with no atom after it. The bonusDescription key is shared with
        // Promazine.
        defineNode(new PuzzleDefinition()
        {
            ID = PuzzleID.Ibuprofen,
            name = "Ibuprofen",
            client = StringTable.Get(-320492559),
            bonusDescription = StringTable.Get(-320493047),
            hexRotation = HexRotation.R240,
            IsHidden = true,
            target = new AtomSoupBuilder().AddAtom(AtomType.Carbon, 1).AddDoubleBond(1, 0).AddAtom(AtomType.Carbon, 1).AddSingleBond(0, 1).AddAtom(AtomType.Carbon, 0).AddSingleBond(1, 0).AddAtom(AtomType.Carbon, 2).AddSingleBond(1, -1).AddAtom(AtomType.Carbon, 1).AddSingleBond(1, 0)
                .AddAtom(AtomType.Carbon, 3).Pop().AddSingleBond(0, -1).AddAtom(AtomType.Carbon, 3).Pop().Pop().Pop().AddDoubleBond(-1, 1).AddAtom(AtomType.Carbon, 1).AddSingleBond(-1, 0).AddAtom(AtomType.Carbon, 1)
                .AddDoubleBond(0, -1).AddAtom(AtomType.Carbon, 0).AddSingleBond(-1, 0).AddAtom(AtomType.Carbon, 1).AddSingleBond(-1, 1).AddAtom(AtomType.Carbon, 0).AddDoubleBond(0, 1).AddAtom(AtomType.Oxygen, 0).Pop().AddSingleBond(-1, 0).AddAtom(AtomType.Oxygen, 1)
                .Pop().Pop().AddSingleBond(0, -1).AddAtom(AtomType.Carbon, 3).Pop().Pop().AddSingleBond(1, -1)
        });

        // This entry is hidden and has no target. description and client read the same StringTable
        // key.
        defineNode(new PuzzleDefinition()
        {
            ID = PuzzleID.LevelEditor,
            IsHidden = true,
            name = "Level Editor",
            description = StringTable.Get(-320510724),
            client = StringTable.Get(-320510724)
        });


        // coverName is a literal string. The chain opens with a double bond and adds one oxygen,
        // two nitrogens and one sulfur; the sulfur is reached by AddDoubleBond(1, -1) after two
        // Pop calls.
        defineNode(new PuzzleDefinition()
        {
            ID = PuzzleID.Propylthiouracil,
            name = "Propylthiouracil",
            coverName = "PTU",
            client = StringTable.Get(-320492971),
            bonusDescription = StringTable.Get(-320492953),
            IsHidden = true,
            target = new AtomSoupBuilder()
                .   AddAtom(AtomType.Carbon, 0).AddDoubleBond(0, 1).AddAtom(AtomType.Carbon, 1).AddSingleBond(1, 0).AddAtom(AtomType.Carbon, 0).AddDoubleBond(0, 1).AddAtom(AtomType.Oxygen, 0).Pop().AddSingleBond(1, -1).AddAtom(AtomType.Nitrogen, 1)
                    .AddSingleBond(0, -1).AddAtom(AtomType.Carbon, 0).AddSingleBond(-1, 0).AddAtom(AtomType.Nitrogen, 1).AddSingleBond(-1, 1).Pop().Pop()
                    .AddDoubleBond(1, -1).AddAtom(AtomType.Sulfur, 0).Pop().Pop().Pop().Pop().Pop().AddSingleBond(-1, 0).AddAtom(AtomType.Carbon, 2).AddSingleBond(-1, 1)
                    .AddAtom(AtomType.Carbon, 2).AddSingleBond(-1, 0).AddAtom(AtomType.Carbon, 3)
        });

        // Ten atoms (three carbon, one oxygen, one chlorine, five fluorine) are joined by nine
        // single bonds, and every bond call is followed by an atom. The bonusDescription key is
        // shared with Sulfur Mustard, Caffeine, Clodronic Acid, Lamotrigine and Mexiletine.
        defineNode(new PuzzleDefinition()
        {
            ID = PuzzleID.Isoflurane,
            name = "Isoflurane",
            client = StringTable.Get(-320492927),
            bonusDescription = StringTable.Get(-320492909),
            IsHidden = true,
            target = new AtomSoupBuilder().AddAtom(AtomType.Carbon, 0).AddSingleBond(1, 0).AddAtom(AtomType.Carbon, 1).AddSingleBond(0, 1).AddAtom(AtomType.Chlorine, 0).Pop().AddSingleBond(1, -1).AddAtom(AtomType.Oxygen, 0)
                .AddSingleBond(1, 0).AddAtom(AtomType.Carbon, 1).AddSingleBond(0, 1).AddAtom(AtomType.Fluorine, 0).Pop().AddSingleBond(1, -1).AddAtom(AtomType.Fluorine, 0).Pop().Pop().Pop()
                .Pop().AddSingleBond(-1, 1).AddAtom(AtomType.Fluorine, 0).Pop().AddSingleBond(-1, 0).AddAtom(AtomType.Fluorine, 0).Pop().AddSingleBond(0, -1).AddAtom(AtomType.Fluorine, 0)
        });

        // Twelve atoms (six carbon, six oxygen) are added, and every AddAtom passes 1 as its
        // second argument. All twelve bond calls are single bonds; the AddSingleBond(-1, 1)
        // directly before a Pop is the one without an atom. The bonusDescription key is shared
        // with Pyridoxal Phosphate.
        defineNode(new PuzzleDefinition()
        {
            ID = PuzzleID.Inositol,
            name = "Inositol",
            client = StringTable.Get(-320492879),
            bonusDescription = StringTable.Get(-320492851),
            IsHidden = true,
            target = new AtomSoupBuilder().AddAtom(AtomType.Carbon, 1).AddSingleBond(0, 1).AddAtom(AtomType.Carbon, 1).AddSingleBond(1, 0).AddAtom(AtomType.Carbon, 1).AddSingleBond(0, 1).AddAtom(AtomType.Oxygen, 1).Pop().AddSingleBond(1, -1).AddAtom(AtomType.Carbon, 1).AddSingleBond(1, 0)
                .AddAtom(AtomType.Oxygen, 1).Pop().AddSingleBond(0, -1).AddAtom(AtomType.Carbon, 1).AddSingleBond(-1, 0).AddAtom(AtomType.Carbon, 1).AddSingleBond(-1, 1).Pop().AddSingleBond(0, -1).AddAtom(AtomType.Oxygen, 1).Pop().Pop()
                .AddSingleBond(1, -1).AddAtom(AtomType.Oxygen, 1).Pop().Pop().Pop().Pop().AddSingleBond(-1, 1).AddAtom(AtomType.Oxygen, 1).Pop().Pop().AddSingleBond(-1, 0).AddAtom(AtomType.Oxygen, 1)
        });

        // hexRotation is R300. The phosphorus is followed by a double bond to oxygen and by two
        // AddAtom(AtomType.Oxygen, 1) branches. The chain has one nitrogen and ends on
        // AddDoubleBond(0, 1). The client key is shared with Vitamin C, and the bonusDescription
        // key with Inositol.
        defineNode(new PuzzleDefinition()
        {
            ID = PuzzleID.PyridoxalPhosphate,
            name = "Pyridoxal Phosphate",
            client = StringTable.Get(-320492817),
            bonusDescription = StringTable.Get(-320492851),
            IsHidden = true,
            hexRotation = HexRotation.R300,
            target = new AtomSoupBuilder().AddAtom(AtomType.Carbon, 0).AddSingleBond(1, 0).AddAtom(AtomType.Carbon, 2).AddSingleBond(1, -1).AddAtom(AtomType.Oxygen, 0).AddSingleBond(1, 0).AddAtom(AtomType.Phosphorus, 0).AddDoubleBond(1, 0).AddAtom(AtomType.Oxygen, 0).Pop().AddSingleBond(0, 1)
                .AddAtom(AtomType.Oxygen, 1).Pop().AddSingleBond(1, -1).AddAtom(AtomType.Oxygen, 1).Pop().Pop().Pop().Pop().AddSingleBond(-1, 1).AddAtom(AtomType.Carbon, 0).AddSingleBond(0, 1).AddAtom(AtomType.Carbon, 1)
                .AddDoubleBond(-1, 1).AddAtom(AtomType.Oxygen, 0).Pop().Pop().AddDoubleBond(-1, 0).AddAtom(AtomType.Carbon, 0).AddSingleBond(-1, 1).AddAtom(AtomType.Oxygen, 1).Pop().AddSingleBond(0, -1).AddAtom(AtomType.Carbon, 0).AddSingleBond(-1, 0)
                .AddAtom(AtomType.Carbon, 3).Pop().AddDoubleBond(1, -1).AddAtom(AtomType.Nitrogen, 0).AddSingleBond(1, 0).AddAtom(AtomType.Carbon, 1).AddDoubleBond(0, 1)
        });

        // Seven atoms: one sulfur and six fluorine. Each of the six single bonds uses a different
        // offset, (1, 0), (0, 1), (-1, 1), (-1, 0), (0, -1) and (1, -1), with a Pop between
        // fluorines. The bonusDescription key is shared with Hexestrol.
        defineNode(new PuzzleDefinition()
        {
            ID = PuzzleID.SulfurHexafluoride,
            name = "Sulfur Hexafluoride",
            coverName = "Freon 116",
            client = StringTable.Get(-320493754),
            bonusDescription = StringTable.Get(-320493267),
            IsHidden = true,
            target = new AtomSoupBuilder().AddAtom(AtomType.Sulfur, 0).AddSingleBond(1, 0).AddAtom(AtomType.Fluorine, 0).Pop().AddSingleBond(0, 1).AddAtom(AtomType.Fluorine, 0).Pop().AddSingleBond(-1, 1).AddAtom(AtomType.Fluorine, 0).Pop()
                .AddSingleBond(-1, 0).AddAtom(AtomType.Fluorine, 0).Pop().AddSingleBond(0, -1).AddAtom(AtomType.Fluorine, 0).Pop().AddSingleBond(1, -1).AddAtom(AtomType.Fluorine, 0)
        });

        // coverName is a literal string and hexRotation is R60. Each of the two sulfur atoms is
        // followed, after one branch and a Pop, by two double bonds to oxygen separated by a Pop.
        // There is one chlorine, and the chain ends on AddSingleBond(1, -1).
        defineNode(new PuzzleDefinition()
        {
            ID = PuzzleID.Hydrochlorothiazide,
            name = "Hydrochlorothiazide",
            coverName = "Microzide",
            client = StringTable.Get(-320493222),
            bonusDescription = StringTable.Get(-320493205),
            IsHidden = true,
            hexRotation = HexRotation.R60,
            target = new AtomSoupBuilder()
                .   AddAtom(AtomType.Carbon, 1).AddDoubleBond(1, 0).AddAtom(AtomType.Carbon, 0).AddSingleBond(0, 1).AddAtom(AtomType.Carbon, 0).AddSingleBond(1, 0).AddAtom(AtomType.Nitrogen, 1).AddSingleBond(1, -1).AddAtom(AtomType.Carbon, 2).AddSingleBond(0, -1)
                    .AddAtom(AtomType.Nitrogen, 1).AddSingleBond(-1, 0).AddAtom(AtomType.Sulfur, 0).AddSingleBond(-1, 1).Pop().AddDoubleBond(0, -1).AddAtom(AtomType.Oxygen, 0).Pop().AddDoubleBond(1, -1).AddAtom(AtomType.Oxygen, 0)
                    .Pop().Pop().Pop().Pop().Pop().AddDoubleBond(-1, 1).AddAtom(AtomType.Carbon, 1).AddSingleBond(-1, 0).AddAtom(AtomType.Carbon, 0).AddSingleBond(-1, 1).AddAtom(AtomType.Chlorine, 0)
                    .Pop().AddDoubleBond(0, -1).AddAtom(AtomType.Carbon, 0).AddSingleBond(-1, 0).AddAtom(AtomType.Sulfur, 0).AddSingleBond(-1, 1).AddAtom(AtomType.Nitrogen, 2).Pop().AddDoubleBond(-1, 0).AddAtom(AtomType.Oxygen, 0).Pop()
                    .AddDoubleBond(0, -1).AddAtom(AtomType.Oxygen, 0).Pop().Pop().AddSingleBond(1, -1)
        });

        // Both nitrogen atoms are added as AddAtom(AtomType.Nitrogen, 0). One AddSingleBond(1, -1)
        // sits between two Pop runs with no atom of its own, and the chain ends on
        // AddDoubleBond(0, 1). The client key is shared with Tranylcypromine and Sertraline, and
        // the bonusDescription key with Fluorouracil and Cytophosphane.
        defineNode(new PuzzleDefinition()
        {
            ID = PuzzleID.Mianserin,
            name = "Mianserin",
            client = StringTable.Get(-320495478),
            bonusDescription = StringTable.Get(-320493174),
            IsHidden = true,
            target = new AtomSoupBuilder().AddAtom(AtomType.Carbon, 0).AddDoubleBond(1, 0).AddAtom(AtomType.Carbon, 1).AddSingleBond(1, -1).AddAtom(AtomType.Carbon, 1).AddDoubleBond(0, -1).AddAtom(AtomType.Carbon, 1).AddSingleBond(-1, 0).AddAtom(AtomType.Carbon, 1)
                .AddDoubleBond(-1, 1).AddAtom(AtomType.Carbon, 0).AddSingleBond(0, 1).Pop().AddSingleBond(-1, 1).AddAtom(AtomType.Carbon, 2).AddSingleBond(0, -1).AddAtom(AtomType.Carbon, 0).AddSingleBond(-1, 1).AddAtom(AtomType.Carbon, 0).AddSingleBond(0, 1)
                .AddAtom(AtomType.Carbon, 1).AddSingleBond(1, 0).AddAtom(AtomType.Nitrogen, 0).AddSingleBond(0, 1).AddAtom(AtomType.Carbon, 2).AddSingleBond(-1, 1).AddAtom(AtomType.Carbon, 2).AddSingleBond(-1, 0).AddAtom(AtomType.Nitrogen, 0).AddSingleBond(-1, 1).AddAtom(AtomType.Carbon, 3)
                .Pop().AddSingleBond(0, -1).AddAtom(AtomType.Carbon, 2).AddSingleBond(1, -1).Pop().Pop().Pop().Pop().Pop().AddSingleBond(1, -1).Pop().Pop().Pop().AddDoubleBond(-1, 0)
                .AddAtom(AtomType.Carbon, 1).AddSingleBond(0, -1).AddAtom(AtomType.Carbon, 1).AddDoubleBond(1, -1).AddAtom(AtomType.Carbon, 1).AddSingleBond(1, 0).AddAtom(AtomType.Carbon, 1).AddDoubleBond(0, 1)
        });

        // Nine atoms (four carbon, two nitrogen, two oxygen, one fluorine) are built over nine
        // bond calls; the AddSingleBond(-1, 1) before a Pop has no atom. The client key is shared
        // with Cytophosphane, Thiotepa, Altretamine and Thalidomide.
        defineNode(new PuzzleDefinition()
        {
            ID = PuzzleID.Fluorouracil,
            name = "Fluorouracil",
            client = StringTable.Get(-320493129),
            bonusDescription = StringTable.Get(-320493174),
            IsHidden = true,
            target = new AtomSoupBuilder().AddAtom(AtomType.Nitrogen, 1).AddSingleBond(0, 1).AddAtom(AtomType.Carbon, 0).AddSingleBond(1, 0).AddAtom(AtomType.Carbon, 0).AddSingleBond(0, 1).AddAtom(AtomType.Fluorine, 0).Pop().AddDoubleBond(1, -1).AddAtom(AtomType.Carbon, 1)
                .AddSingleBond(0, -1).AddAtom(AtomType.Nitrogen, 1).AddSingleBond(-1, 0).AddAtom(AtomType.Carbon, 0).AddSingleBond(-1, 1).Pop().AddDoubleBond(0, -1).AddAtom(AtomType.Oxygen, 0).Pop().Pop().Pop().Pop()
                .Pop().AddDoubleBond(-1, 1).AddAtom(AtomType.Oxygen, 0)
        });

        // referenceRotation is R300. The chain has two chlorine atoms, two nitrogens and one
        // phosphorus, and ends with a double bond to oxygen after six Pop calls. Its client and
        // bonusDescription keys are both shared with Fluorouracil.
        defineNode(new PuzzleDefinition()
        {
            ID = PuzzleID.Cytophosphane,
            name = "Cytophosphane",
            client = StringTable.Get(-320493129),
            bonusDescription = StringTable.Get(-320493174),
            IsHidden = true,
            referenceRotation = HexRotation.R300,
            target = new AtomSoupBuilder()
                .   AddAtom(AtomType.Nitrogen, 0).AddSingleBond(1, 0).AddAtom(AtomType.Carbon, 2).AddSingleBond(0, 1).AddAtom(AtomType.Carbon, 2).AddSingleBond(1, 0).AddAtom(AtomType.Chlorine, 0).Pop().Pop().Pop()
                    .AddSingleBond(-1, 1).AddAtom(AtomType.Carbon, 2).AddSingleBond(0, 1).AddAtom(AtomType.Carbon, 2).AddSingleBond(-1, 1).AddAtom(AtomType.Chlorine, 0).Pop().Pop().Pop().AddSingleBond(0, -1)
                    .AddAtom(AtomType.Phosphorus, 0).AddSingleBond(1, 0).AddAtom(AtomType.Nitrogen, 1).AddSingleBond(1, -1).AddAtom(AtomType.Carbon, 2).AddSingleBond(0, -1).AddAtom(AtomType.Carbon, 2).AddSingleBond(-1, 0).AddAtom(AtomType.Carbon, 2)
                    .AddSingleBond(-1, 1).AddAtom(AtomType.Oxygen, 0).AddSingleBond(0, 1).Pop().Pop().Pop().Pop().Pop().Pop().AddDoubleBond(-1, 0).AddAtom(AtomType.Oxygen, 0)
        });

        // referenceRotation is R60. Every bond call is a single bond. The two nitrogen and two
        // oxygen atoms each pass 1 as their second argument, and the chain ends on
        // AddAtom(AtomType.Carbon, 3). The bonusDescription key is shared with Altretamine.
        defineNode(new PuzzleDefinition()
        {
            ID = PuzzleID.Ethambutol,
            name = "Ethambutol",
            client = StringTable.Get(-320493075),
            bonusDescription = StringTable.Get(-320493061),
            IsHidden = true,
            referenceRotation = HexRotation.R60,
            target = new AtomSoupBuilder()
                .   AddAtom(AtomType.Carbon, 2).AddSingleBond(1, 0).AddAtom(AtomType.Carbon, 2).AddSingleBond(1, -1).AddAtom(AtomType.Nitrogen, 1).AddSingleBond(0, -1).AddAtom(AtomType.Carbon, 1).AddSingleBond(-1, 0).AddAtom(AtomType.Carbon, 2).AddSingleBond(-1, 1)
                    .AddAtom(AtomType.Oxygen, 1).Pop().Pop().AddSingleBond(1, -1).AddAtom(AtomType.Carbon, 2).AddSingleBond(0, -1).AddAtom(AtomType.Carbon, 3).Pop().Pop().Pop().Pop()
                    .Pop().AddSingleBond(-1, 1).AddAtom(AtomType.Nitrogen, 1).AddSingleBond(0, 1).AddAtom(AtomType.Carbon, 1).AddSingleBond(1, 0).AddAtom(AtomType.Carbon, 2).AddSingleBond(1, -1).AddAtom(AtomType.Oxygen, 1).Pop().Pop()
                    .AddSingleBond(-1, 1).AddAtom(AtomType.Carbon, 2).AddSingleBond(0, 1).AddAtom(AtomType.Carbon, 3)
        });

        // referenceRotation is R120. Fifteen atoms (three carbon, three nitrogen, nine oxygen) are
        // all linked by single bonds, and each nitrogen is followed by two oxygen atoms separated
        // by a Pop.
        defineNode(new PuzzleDefinition()
        {
            ID = PuzzleID.Nitroglycerin,
            name = "Nitroglycerin",
            client = StringTable.Get(-320493530),
            bonusDescription = StringTable.Get(-320493520),
            IsHidden = true,
            referenceRotation = HexRotation.R120,
            target = new AtomSoupBuilder().AddAtom(AtomType.Carbon, 1).AddSingleBond(1, 0).AddAtom(AtomType.Oxygen, 0).AddSingleBond(1, 0).AddAtom(AtomType.Nitrogen, 0).AddSingleBond(0, 1).AddAtom(AtomType.Oxygen, 0).Pop().AddSingleBond(1, -1)
                .AddAtom(AtomType.Oxygen, 0).Pop().Pop().Pop().AddSingleBond(-1, 1).AddAtom(AtomType.Carbon, 2).AddSingleBond(0, 1).AddAtom(AtomType.Oxygen, 0).AddSingleBond(-1, 1).AddAtom(AtomType.Nitrogen, 0).AddSingleBond(0, 1)
                .AddAtom(AtomType.Oxygen, 0).Pop().AddSingleBond(-1, 0).AddAtom(AtomType.Oxygen, 0).Pop().Pop().Pop().Pop().AddSingleBond(0, -1).AddAtom(AtomType.Carbon, 2).AddSingleBond(1, -1)
                .AddAtom(AtomType.Oxygen, 0).AddSingleBond(0, -1).AddAtom(AtomType.Nitrogen, 0).AddSingleBond(-1, 0).AddAtom(AtomType.Oxygen, 0).Pop().AddSingleBond(1, -1).AddAtom(AtomType.Oxygen, 0)
        });

        // Eight atoms are built with eight bond calls; the AddSingleBond(0, -1) right after the
        // first oxygen, which is followed by two Pop calls, has no atom. The phosphorus is
        // followed by a single bond to AddAtom(AtomType.Oxygen, 1), a double bond to oxygen, and a
        // last single bond to another AddAtom(AtomType.Oxygen, 1).
        defineNode(new PuzzleDefinition()
        {
            ID = PuzzleID.Fosfomycin,
            name = "Fosfomycin",
            client = StringTable.Get(-320494240),
            bonusDescription = StringTable.Get(-320493488),
            IsHidden = true,
            target = new AtomSoupBuilder().AddAtom(AtomType.Carbon, 1).AddSingleBond(1, 0).AddAtom(AtomType.Carbon, 1).AddSingleBond(-1, 1).AddAtom(AtomType.Oxygen, 0).AddSingleBond(0, -1).Pop().Pop().AddSingleBond(1, -1)
                .AddAtom(AtomType.Carbon, 3).Pop().Pop().AddSingleBond(0, -1).AddAtom(AtomType.Phosphorus, 0).AddSingleBond(-1, 0).AddAtom(AtomType.Oxygen, 1).Pop().AddDoubleBond(0, -1).AddAtom(AtomType.Oxygen, 0).Pop()
                .AddSingleBond(1, -1).AddAtom(AtomType.Oxygen, 1)
        });

        // Seven atoms (one sulfur, four carbon, two chlorine) are joined by six single bonds, each
        // followed by an atom. The three Pop calls separate the two carbon-carbon-chlorine runs.
        defineNode(new PuzzleDefinition()
        {
            ID = PuzzleID.SulfurMustard,
            name = "Sulfur Mustard",
            client = StringTable.Get(-320493454),
            bonusDescription = StringTable.Get(-320492909),
            IsHidden = true,
            target = new AtomSoupBuilder().AddAtom(AtomType.Sulfur, 0).AddSingleBond(0, 1).AddAtom(AtomType.Carbon, 2).AddSingleBond(1, 0).AddAtom(AtomType.Carbon, 2).AddSingleBond(0, 1).AddAtom(AtomType.Chlorine, 0).Pop().Pop().Pop()
                .AddSingleBond(-1, 0).AddAtom(AtomType.Carbon, 2).AddSingleBond(0, -1).AddAtom(AtomType.Carbon, 2).AddSingleBond(-1, 0).AddAtom(AtomType.Chlorine, 0)
        });

        // Eight atoms (two oxygen, four carbon, one phosphorus, one fluorine) are joined by seven
        // bond calls, each followed by an atom. The only double bond comes after the fluorine and
        // a Pop.
        defineNode(new PuzzleDefinition()
        {
            ID = PuzzleID.Sarin,
            name = "Sarin",
            client = StringTable.Get(-320493422),
            bonusDescription = StringTable.Get(-320493396),
            IsHidden = true,
            target = new AtomSoupBuilder().AddAtom(AtomType.Oxygen, 0).AddSingleBond(1, 0).AddAtom(AtomType.Carbon, 1).AddSingleBond(0, 1).AddAtom(AtomType.Carbon, 3).Pop().AddSingleBond(1, -1).AddAtom(AtomType.Carbon, 3).Pop().Pop()
                .AddSingleBond(0, -1).AddAtom(AtomType.Phosphorus, 0).AddSingleBond(-1, 1).AddAtom(AtomType.Fluorine, 0).Pop().AddDoubleBond(-1, 0).AddAtom(AtomType.Oxygen, 0).Pop().AddSingleBond(1, -1).AddAtom(AtomType.Carbon, 3)
        });

        // hexRotation is R60, assigned before IsHidden here. The chain has one nitrogen and two
        // oxygen atoms among the carbons, and ends on AddSingleBond(0, 1) with no atom. The client
        // key is shared with Aspirin.
        defineNode(new PuzzleDefinition()
        {
            ID = PuzzleID.Paracetamol,
            name = "Paracetamol",
            client = StringTable.Get(-320493871),
            bonusDescription = StringTable.Get(-320493364),
            hexRotation = HexRotation.R60,
            IsHidden = true,
            target = new AtomSoupBuilder().AddAtom(AtomType.Carbon, 0).AddSingleBond(1, 0).AddAtom(AtomType.Nitrogen, 1).AddSingleBond(1, -1).AddAtom(AtomType.Carbon, 0).AddSingleBond(1, 0).AddAtom(AtomType.Carbon, 3).Pop().AddDoubleBond(0, -1).AddAtom(AtomType.Oxygen, 0)
                    .Pop().Pop().Pop().AddDoubleBond(-1, 1).AddAtom(AtomType.Carbon, 1).AddSingleBond(-1, 0).AddAtom(AtomType.Carbon, 1).AddDoubleBond(0, -1).AddAtom(AtomType.Carbon, 0).AddSingleBond(-1, 0).AddAtom(AtomType.Oxygen, 1).Pop().AddSingleBond(1, -1)
                    .AddAtom(AtomType.Carbon, 1).AddDoubleBond(1, 0).AddAtom(AtomType.Carbon, 1).AddSingleBond(0, 1)
        });

        // The chain has four nitrogen, two oxygen and three AddAtom(AtomType.Carbon, 3) atoms. The
        // AddSingleBond(0, 1) followed by Pop has no atom, and the chain ends on AddDoubleBond(1,
        // -1) after four Pop calls. The client key is shared with Amphetamine, Methylhexanamine,
        // Benzylpiperazine and Nicotine.
        defineNode(new PuzzleDefinition()
        {
            ID = PuzzleID.Caffeine,
            name = "Caffeine",
            client = StringTable.Get(-320493604),
            bonusDescription = StringTable.Get(-320492909),
            IsHidden = true,
            target = new AtomSoupBuilder().AddAtom(AtomType.Carbon, 0).AddSingleBond(1, 0).AddAtom(AtomType.Nitrogen, 0).AddDoubleBond(-1, 1).AddAtom(AtomType.Carbon, 1).AddSingleBond(-1, 1).AddAtom(AtomType.Nitrogen, 0).AddSingleBond(0, 1).AddAtom(AtomType.Carbon, 3)
                .Pop().AddSingleBond(0, -1).AddAtom(AtomType.Carbon, 0).AddSingleBond(-1, 0).AddAtom(AtomType.Carbon, 0).AddDoubleBond(-1, 1).AddAtom(AtomType.Oxygen, 0).Pop().AddSingleBond(0, -1).AddAtom(AtomType.Nitrogen, 0).AddSingleBond(-1, 0).AddAtom(AtomType.Carbon, 3)
                .Pop().AddSingleBond(1, -1).AddAtom(AtomType.Carbon, 0).AddSingleBond(1, 0).AddAtom(AtomType.Nitrogen, 0).AddSingleBond(0, 1).Pop().AddSingleBond(1, -1).AddAtom(AtomType.Carbon, 3).Pop().Pop()
                .AddDoubleBond(0, -1).AddAtom(AtomType.Oxygen, 0).Pop().Pop().Pop().Pop().AddDoubleBond(1, -1)
        });

        // Eleven atoms (one carbon, two phosphorus, six oxygen, two chlorine) are built over ten
        // bond calls. Each phosphorus is followed by one double bond to oxygen and two
        // AddAtom(AtomType.Oxygen, 1) branches, and the two chlorines come last.
        defineNode(new PuzzleDefinition()
        {
            ID = PuzzleID.ClodronicAcid,
            name = "Clodronic Acid",
            client = StringTable.Get(-320493314),
            bonusDescription = StringTable.Get(-320492909),
            IsHidden = true,
            target = new AtomSoupBuilder().AddAtom(AtomType.Carbon, 0).AddSingleBond(1, 0).AddAtom(AtomType.Phosphorus, 0).AddSingleBond(1, 0).AddAtom(AtomType.Oxygen, 1).Pop().AddDoubleBond(0, 1).AddAtom(AtomType.Oxygen, 0).Pop().AddSingleBond(1, -1)
                .AddAtom(AtomType.Oxygen, 1).Pop().Pop().AddSingleBond(-1, 1).AddAtom(AtomType.Phosphorus, 0).AddDoubleBond(0, 1).AddAtom(AtomType.Oxygen, 0).Pop().AddSingleBond(-1, 1).AddAtom(AtomType.Oxygen, 1).Pop()
                .AddSingleBond(-1, 0).AddAtom(AtomType.Oxygen, 1).Pop().Pop().AddSingleBond(-1, 0).AddAtom(AtomType.Chlorine, 0).Pop().AddSingleBond(1, -1).AddAtom(AtomType.Chlorine, 0)
        });

        // referenceRotation is R240. The chain has five nitrogen atoms and two chlorine, and the
        // AddDoubleBond(1, 0) after a nitrogen goes straight to Pop with no atom. The client key
        // is shared with Valnoctamide.
        defineNode(new PuzzleDefinition()
        {
            ID = PuzzleID.Lamotrigine,
            name = "Lamotrigine",
            client = StringTable.Get(-320494390),
            bonusDescription = StringTable.Get(-320492909),
            IsHidden = true,
            referenceRotation = HexRotation.R240,
            target = new AtomSoupBuilder().AddAtom(AtomType.Carbon, 0).AddSingleBond(0, 1).AddAtom(AtomType.Carbon, 0).AddSingleBond(1, 0).AddAtom(AtomType.Nitrogen, 2).Pop().AddDoubleBond(-1, 1).AddAtom(AtomType.Nitrogen, 0).AddSingleBond(-1, 0)
                    .AddAtom(AtomType.Carbon, 0).AddSingleBond(-1, 1).AddAtom(AtomType.Nitrogen, 2).Pop().AddDoubleBond(0, -1).AddAtom(AtomType.Nitrogen, 0).AddSingleBond(1, -1).AddAtom(AtomType.Nitrogen, 0).AddDoubleBond(1, 0).Pop().Pop()
                    .Pop().Pop().Pop().Pop().AddSingleBond(1, -1).AddAtom(AtomType.Carbon, 0).AddDoubleBond(1, 0).AddAtom(AtomType.Carbon, 1).AddSingleBond(1, -1).AddAtom(AtomType.Carbon, 1).AddDoubleBond(0, -1)
                    .AddAtom(AtomType.Carbon, 1).AddSingleBond(-1, 0).AddAtom(AtomType.Carbon, 0).AddDoubleBond(-1, 1).AddAtom(AtomType.Carbon, 0).AddSingleBond(0, 1).Pop().AddSingleBond(-1, 0).AddAtom(AtomType.Chlorine, 0).Pop().Pop()
                    .AddSingleBond(0, -1).AddAtom(AtomType.Chlorine, 0)
        });

        // hexRotation is R240. The chain has two nitrogen atoms and one oxygen, the oxygen reached
        // by a double bond, and ends on AddSingleBond(-1, 1) after two Pop calls. The client key
        // is shared with Ethanol, Barbital, Chloral Hydrate and Ethchlorvynol.
        defineNode(new PuzzleDefinition()
        {
            ID = PuzzleID.Methaqualone,
            name = "Methaqualone",
            client = StringTable.Get(-320495180),
            bonusDescription = StringTable.Get(-320491715),
            IsHidden = true,
            hexRotation = HexRotation.R240,
            target = new AtomSoupBuilder().AddAtom(AtomType.Nitrogen, 0).AddSingleBond(1, 0).AddAtom(AtomType.Carbon, 0).AddSingleBond(0, 1).AddAtom(AtomType.Carbon, 0).AddDoubleBond(1, 0).AddAtom(AtomType.Carbon, 1).AddSingleBond(1, -1).AddAtom(AtomType.Carbon, 1)
                    .AddDoubleBond(0, -1).AddAtom(AtomType.Carbon, 1).AddSingleBond(-1, 0).AddAtom(AtomType.Carbon, 1).AddDoubleBond(-1, 1).Pop().Pop().Pop().Pop().Pop().AddSingleBond(-1, 1).AddAtom(AtomType.Carbon, 3)
                    .Pop().Pop().Pop().AddSingleBond(-1, 1).AddAtom(AtomType.Carbon, 0).AddSingleBond(0, 1).AddAtom(AtomType.Carbon, 3).Pop().AddDoubleBond(-1, 0).AddAtom(AtomType.Nitrogen, 0).AddSingleBond(0, -1).AddAtom(AtomType.Carbon, 0)
                    .AddDoubleBond(-1, 0).AddAtom(AtomType.Carbon, 1).AddSingleBond(0, -1).AddAtom(AtomType.Carbon, 1).AddDoubleBond(1, -1).AddAtom(AtomType.Carbon, 1).AddSingleBond(1, 0).AddAtom(AtomType.Carbon, 1).AddDoubleBond(0, 1).AddAtom(AtomType.Carbon, 0).AddSingleBond(1, 0)
                    .AddAtom(AtomType.Carbon, 0).AddSingleBond(0, 1).Pop().AddDoubleBond(1, -1).AddAtom(AtomType.Oxygen, 0).Pop().Pop().AddSingleBond(-1, 1)
        });

        // referenceRotation is R120. There are two AddAtom(AtomType.Oxygen, 1) atoms, one
        // mid-chain and one at the end, and every other atom is carbon. A run of seven Pop calls
        // spans the line break after an AddDoubleBond(1, -1) that has no atom. The
        // bonusDescription key is shared with Sulfur Hexafluoride.
        defineNode(new PuzzleDefinition()
        {
            ID = PuzzleID.Hexestrol,
            name = "Hexestrol",
            client = StringTable.Get(-320491693),
            bonusDescription = StringTable.Get(-320493267),
            IsHidden = true,
            referenceRotation = HexRotation.R120,
            target = new AtomSoupBuilder().AddAtom(AtomType.Carbon, 1).AddSingleBond(1, 0).AddAtom(AtomType.Carbon, 1).AddSingleBond(0, 1).AddAtom(AtomType.Carbon, 0).AddSingleBond(1, 0).AddAtom(AtomType.Carbon, 1).AddDoubleBond(0, 1).AddAtom(AtomType.Carbon, 1)
                    .AddSingleBond(-1, 1).AddAtom(AtomType.Carbon, 0).AddSingleBond(0, 1).AddAtom(AtomType.Oxygen, 1).Pop().AddDoubleBond(-1, 0).AddAtom(AtomType.Carbon, 1).AddSingleBond(0, -1).AddAtom(AtomType.Carbon, 1).AddDoubleBond(1, -1).Pop()
                    .Pop().Pop().Pop().Pop().Pop().Pop().AddSingleBond(1, -1).AddAtom(AtomType.Carbon, 2).AddSingleBond(1, 0).AddAtom(AtomType.Carbon, 3).Pop().Pop()
                    .Pop().AddSingleBond(-1, 1).AddAtom(AtomType.Carbon, 2).AddSingleBond(-1, 0).AddAtom(AtomType.Carbon, 3).Pop().Pop().AddSingleBond(0, -1).AddAtom(AtomType.Carbon, 0).AddSingleBond(-1, 0).AddAtom(AtomType.Carbon, 1)
                    .AddDoubleBond(0, -1).AddAtom(AtomType.Carbon, 1).AddSingleBond(1, -1).AddAtom(AtomType.Carbon, 0).AddDoubleBond(1, 0).AddAtom(AtomType.Carbon, 1).AddSingleBond(0, 1).AddAtom(AtomType.Carbon, 1).AddDoubleBond(-1, 1).Pop().Pop()
                    .Pop().AddSingleBond(0, -1).AddAtom(AtomType.Oxygen, 1)
        });

        // Eleven atoms are built over thirteen bond calls. The chain opens with phosphorus and a
        // double bond to sulfur, then adds three nitrogens, each followed by two
        // AddAtom(AtomType.Carbon, 2). Three bond calls, two before Pop runs and the last one,
        // have no atom after them.
        defineNode(new PuzzleDefinition()
        {
            ID = PuzzleID.Thiotepa,
            name = "Thiotepa",
            client = StringTable.Get(-320493129),
            bonusDescription = StringTable.Get(-320491663),
            IsHidden = true,
            target = new AtomSoupBuilder().AddAtom(AtomType.Phosphorus, 0).AddDoubleBond(1, 0).AddAtom(AtomType.Sulfur, 0).Pop().AddSingleBond(0, 1).AddAtom(AtomType.Nitrogen, 0).AddSingleBond(1, 0).AddAtom(AtomType.Carbon, 2).AddSingleBond(-1, 1)
                .AddAtom(AtomType.Carbon, 2).AddSingleBond(0, -1).Pop().Pop().Pop().Pop().AddSingleBond(-1, 0).AddAtom(AtomType.Nitrogen, 0).AddSingleBond(-1, 1).AddAtom(AtomType.Carbon, 2).AddSingleBond(0, -1).AddAtom(AtomType.Carbon, 2)
                    .AddSingleBond(1, 0).Pop().Pop().Pop().Pop().AddSingleBond(1, -1).AddAtom(AtomType.Nitrogen, 0).AddSingleBond(0, -1).AddAtom(AtomType.Carbon, 2).AddSingleBond(1, 0).AddAtom(AtomType.Carbon, 2).AddSingleBond(-1, 1)
        });

        // The chain has two nitrogen atoms and the rest are carbon. After a run of six Pop calls
        // it continues with AddDoubleBond(-1, 0) and ends on AddSingleBond(-1, 1). The client key
        // is shared with Amphetamine and others, and the bonusDescription key with Fluoperazine,
        // Neramexane, Chloral Hydrate and Ethchlorvynol.
        defineNode(new PuzzleDefinition()
        {
            ID = PuzzleID.Nicotine,
            name = "Nicotine",
            client = StringTable.Get(-320493604),
            bonusDescription = StringTable.Get(-320491631),
            IsHidden = true,
            target = new AtomSoupBuilder().AddAtom(AtomType.Carbon, 0).AddSingleBond(0, 1).AddAtom(AtomType.Carbon, 1).AddSingleBond(1, 0).AddAtom(AtomType.Nitrogen, 0).AddSingleBond(1, 0).AddAtom(AtomType.Carbon, 3).Pop().AddSingleBond(-1, 1)
                .AddAtom(AtomType.Carbon, 2).AddSingleBond(-1, 1).AddAtom(AtomType.Carbon, 2).AddSingleBond(0, -1).AddAtom(AtomType.Carbon, 2).AddSingleBond(1, -1).Pop().Pop().Pop().Pop().Pop().Pop()
                    .AddDoubleBond(-1, 0).AddAtom(AtomType.Carbon, 1).AddSingleBond(0, -1).AddAtom(AtomType.Carbon, 1).AddDoubleBond(1, -1).AddAtom(AtomType.Carbon, 1).AddSingleBond(1, 0).AddAtom(AtomType.Nitrogen, 0).AddDoubleBond(0, 1).AddAtom(AtomType.Carbon, 1)
                    .AddSingleBond(-1, 1)
        });

        // The chain starts from an oxygen rather than a carbon, and one nitrogen is added last as
        // AddAtom(AtomType.Nitrogen, 2). A run of seven Pop calls spans the line break before the
        // AddSingleBond(1, -1) to the next carbon.
        defineNode(new PuzzleDefinition()
        {
            ID = PuzzleID.Mexiletine,
            name = "Mexiletine",
            client = StringTable.Get(-320491600),
            bonusDescription = StringTable.Get(-320492909),
            IsHidden = true,
            target = new AtomSoupBuilder().AddAtom(AtomType.Oxygen, 0).AddSingleBond(-1, 0).AddAtom(AtomType.Carbon, 0).AddDoubleBond(-1, 1).AddAtom(AtomType.Carbon, 0).AddSingleBond(0, 1).AddAtom(AtomType.Carbon, 3).Pop().AddSingleBond(-1, 0).AddAtom(AtomType.Carbon, 1)
                .AddDoubleBond(0, -1).AddAtom(AtomType.Carbon, 1).AddSingleBond(1, -1).AddAtom(AtomType.Carbon, 1).AddDoubleBond(1, 0).AddAtom(AtomType.Carbon, 0).AddSingleBond(0, 1).Pop().AddSingleBond(1, -1).AddAtom(AtomType.Carbon, 3).Pop().Pop()
                    .Pop().Pop().Pop().Pop().Pop().AddSingleBond(1, -1).AddAtom(AtomType.Carbon, 2).AddSingleBond(1, 0).AddAtom(AtomType.Carbon, 1).AddSingleBond(0, 1).AddAtom(AtomType.Carbon, 3).Pop()
                    .AddSingleBond(1, -1).AddAtom(AtomType.Nitrogen, 2)
        });

        // referenceRotation is R60. The chain has one sulfur and two nitrogen atoms. Eleven Pop
        // calls run together across a line break before the AddSingleBond(1, -1) that leads to two
        // AddAtom(AtomType.Carbon, 2) and the final nitrogen. The bonusDescription key is shared
        // with Ibuprofen.
        defineNode(new PuzzleDefinition()
        {
            ID = PuzzleID.Promazine,
            name = "Promazine",
            client = StringTable.Get(-320491554),
            bonusDescription = StringTable.Get(-320493047),
            IsHidden = true,
            referenceRotation = HexRotation.R60,
            target = new AtomSoupBuilder().AddAtom(AtomType.Carbon, 2).AddSingleBond(0, 1).AddAtom(AtomType.Nitrogen, 0).AddSingleBond(1, 0).AddAtom(AtomType.Carbon, 0).AddSingleBond(0, 1).AddAtom(AtomType.Carbon, 0).AddDoubleBond(1, 0).AddAtom(AtomType.Carbon, 1)
                    .AddSingleBond(1, -1).AddAtom(AtomType.Carbon, 1).AddDoubleBond(0, -1).AddAtom(AtomType.Carbon, 1).AddSingleBond(-1, 0).AddAtom(AtomType.Carbon, 1).AddDoubleBond(-1, 1).Pop().Pop().Pop().Pop().Pop()
                    .AddSingleBond(-1, 1).AddAtom(AtomType.Sulfur, 0).AddSingleBond(-1, 0).AddAtom(AtomType.Carbon, 0).AddDoubleBond(-1, 1).AddAtom(AtomType.Carbon, 1).AddSingleBond(-1, 0).AddAtom(AtomType.Carbon, 1).AddDoubleBond(0, -1).AddAtom(AtomType.Carbon, 1)
                    .AddSingleBond(1, -1).AddAtom(AtomType.Carbon, 1).AddDoubleBond(1, 0).AddAtom(AtomType.Carbon, 0).AddSingleBond(0, 1).Pop().AddSingleBond(1, -1).Pop().Pop().Pop().Pop().Pop()
                    .Pop().Pop().Pop().Pop().Pop().Pop().AddSingleBond(1, -1).AddAtom(AtomType.Carbon, 2).AddSingleBond(0, -1).AddAtom(AtomType.Carbon, 2).AddSingleBond(1, -1).AddAtom(AtomType.Nitrogen, 0)
                    .AddSingleBond(1, 0).AddAtom(AtomType.Carbon, 3).Pop().AddSingleBond(0, -1).AddAtom(AtomType.Carbon, 3)
        });

        // The chain has six nitrogen atoms, six AddAtom(AtomType.Carbon, 3) and three
        // AddAtom(AtomType.Carbon, 0). It opens with a double bond and ends on the last
        // AddAtom(AtomType.Carbon, 3). The bonusDescription key is shared with Ethambutol.
        defineNode(new PuzzleDefinition()
        {
            ID = PuzzleID.Altretamine,
            name = "Altretamine",
            client = StringTable.Get(-320493129),
            bonusDescription = StringTable.Get(-320493061),
            IsHidden = true,
            target = new AtomSoupBuilder().AddAtom(AtomType.Carbon, 0).AddDoubleBond(0, 1).AddAtom(AtomType.Nitrogen, 0).AddSingleBond(1, 0).AddAtom(AtomType.Carbon, 0).AddSingleBond(0, 1).AddAtom(AtomType.Nitrogen, 0).AddSingleBond(1, 0).AddAtom(AtomType.Carbon, 3).Pop().AddSingleBond(-1, 1)
                .AddAtom(AtomType.Carbon, 3).Pop().Pop().AddDoubleBond(1, -1).AddAtom(AtomType.Nitrogen, 0).AddSingleBond(0, -1).AddAtom(AtomType.Carbon, 0).AddDoubleBond(-1, 0).AddAtom(AtomType.Nitrogen, 0).AddSingleBond(-1, 1).Pop()
                    .Pop().AddSingleBond(1, -1).AddAtom(AtomType.Nitrogen, 0).AddSingleBond(1, 0).AddAtom(AtomType.Carbon, 3).Pop().AddSingleBond(0, -1).AddAtom(AtomType.Carbon, 3).Pop().Pop().Pop().Pop()
                     .Pop().Pop().AddSingleBond(-1, 0).AddAtom(AtomType.Nitrogen, 0).AddSingleBond(-1, 1).AddAtom(AtomType.Carbon, 3).Pop().AddSingleBond(0, -1).AddAtom(AtomType.Carbon, 3)
        });

        // hexRotation is R60. The chain has four nitrogen atoms and one chlorine; the
        // AddDoubleBond(-1, 1) followed by Pop has no atom, and the chain ends on AddSingleBond(0,
        // 1). The client key is shared with Bithionol, and the bonusDescription key with Lysine
        // and Vitamin C.
        defineNode(new PuzzleDefinition()
        {
            ID = PuzzleID.Pyrimethamine,
            name = "Pyrimethamine",
            client = StringTable.Get(-320492016),
            bonusDescription = StringTable.Get(-320491988),
            IsHidden = true,
            hexRotation = HexRotation.R60,
            target = new AtomSoupBuilder().AddAtom(AtomType.Carbon, 0).AddSingleBond(0, 1).AddAtom(AtomType.Carbon, 0).AddDoubleBond(1, 0).AddAtom(AtomType.Nitrogen, 0).AddSingleBond(1, -1).AddAtom(AtomType.Carbon, 0).AddSingleBond(1, 0).AddAtom(AtomType.Nitrogen, 2).Pop()
                    .AddDoubleBond(0, -1).AddAtom(AtomType.Nitrogen, 0).AddSingleBond(-1, 0).AddAtom(AtomType.Carbon, 0).AddDoubleBond(-1, 1).Pop().AddSingleBond(0, -1).AddAtom(AtomType.Nitrogen, 2).Pop().Pop().Pop().Pop()
                    .Pop().AddSingleBond(-1, 1).AddAtom(AtomType.Carbon, 2).AddSingleBond(0, 1).AddAtom(AtomType.Carbon, 3).Pop().Pop().Pop().AddSingleBond(-1, 0).AddAtom(AtomType.Carbon, 0).AddDoubleBond(-1, 1)
                    .AddAtom(AtomType.Carbon, 1).AddSingleBond(-1, 0).AddAtom(AtomType.Carbon, 1).AddDoubleBond(0, -1).AddAtom(AtomType.Carbon, 0).AddSingleBond(-1, 0).AddAtom(AtomType.Chlorine, 0).Pop().AddSingleBond(1, -1).AddAtom(AtomType.Carbon, 1)
                    .AddDoubleBond(1, 0).AddAtom(AtomType.Carbon, 1).AddSingleBond(0, 1)
        });

        // hexRotation is R240. Ten atoms (six carbon, two oxygen, two nitrogen) are joined by nine
        // bond calls, each followed by an atom, and the one double bond leads to oxygen.
        defineNode(new PuzzleDefinition()
        {
            ID = PuzzleID.Lysine,
            name = "Lysine",
            client = StringTable.Get(-320491968),
            bonusDescription = StringTable.Get(-320491988),
            IsHidden = true,
            hexRotation = HexRotation.R240,
            target = new AtomSoupBuilder().AddAtom(AtomType.Carbon, 2).AddSingleBond(0, 1).AddAtom(AtomType.Carbon, 2).AddSingleBond(1, 0).AddAtom(AtomType.Carbon, 1).AddSingleBond(0, 1).AddAtom(AtomType.Carbon, 0).AddDoubleBond(1, 0).AddAtom(AtomType.Oxygen, 0)
                .Pop().AddSingleBond(-1, 1).AddAtom(AtomType.Oxygen, 1).Pop().Pop().AddSingleBond(1, -1).AddAtom(AtomType.Nitrogen, 2).Pop().Pop().Pop().AddSingleBond(-1, 0).AddAtom(AtomType.Carbon, 2)
                .AddSingleBond(0, -1).AddAtom(AtomType.Carbon, 2).AddSingleBond(-1, 0).AddAtom(AtomType.Nitrogen, 2)
        });

        // referenceRotation is R300. Twelve atoms (six carbon, six oxygen) are built over twelve
        // bond calls; the AddSingleBond(-1, 1) before three Pop calls has no atom. The client key
        // is shared with Pyridoxal Phosphate.
        defineNode(new PuzzleDefinition()
        {
            ID = PuzzleID.VitaminC,
            name = "Vitamin C",
            client = StringTable.Get(-320492817),
            bonusDescription = StringTable.Get(-320491988),
            IsHidden = true,
            referenceRotation = HexRotation.R300,
            target = new AtomSoupBuilder().AddAtom(AtomType.Carbon, 1).AddSingleBond(0, 1).AddAtom(AtomType.Carbon, 1).AddSingleBond(1, 0).AddAtom(AtomType.Oxygen, 1).Pop().AddSingleBond(-1, 1).AddAtom(AtomType.Carbon, 2).AddSingleBond(0, 1)
                    .AddAtom(AtomType.Oxygen, 1).Pop().Pop().Pop().AddSingleBond(0, -1).AddAtom(AtomType.Carbon, 0).AddSingleBond(-1, 0).AddAtom(AtomType.Oxygen, 1).Pop().AddDoubleBond(1, -1).AddAtom(AtomType.Carbon, 0)
                    .AddSingleBond(1, 0).AddAtom(AtomType.Carbon, 0).AddDoubleBond(1, 0).AddAtom(AtomType.Oxygen, 0).Pop().AddSingleBond(-1, 1).AddAtom(AtomType.Oxygen, 0).AddSingleBond(-1, 1).Pop().Pop().Pop().AddSingleBond(0, -1)
                    .AddAtom(AtomType.Oxygen, 1)
        });

        // hexRotation is R60. The chain has one fluorine and two nitrogen atoms. Seven Pop calls
        // follow an AddSingleBond(-1, 1) that has no atom, and the chain ends on AddSingleBond(0,
        // 1). The client key is shared with DMT.
        defineNode(new PuzzleDefinition()
        {
            ID = PuzzleID.Fluoperazine,
            name = "Fluperazine",
            client = StringTable.Get(-320493693),
            bonusDescription = StringTable.Get(-320491631),
            IsHidden = true,
            hexRotation = HexRotation.R60,
            target = new AtomSoupBuilder().AddAtom(AtomType.Carbon, 0).AddSingleBond(1, 0).AddAtom(AtomType.Nitrogen, 0).AddSingleBond(0, 1).AddAtom(AtomType.Carbon, 2).AddSingleBond(1, 0).AddAtom(AtomType.Carbon, 2).AddSingleBond(1, -1).AddAtom(AtomType.Nitrogen, 1)
                    .AddSingleBond(0, -1).AddAtom(AtomType.Carbon, 2).AddSingleBond(-1, 0).AddAtom(AtomType.Carbon, 2).AddSingleBond(-1, 1).Pop().Pop().Pop().Pop().Pop().Pop().Pop()
                    .AddDoubleBond(-1, 1).AddAtom(AtomType.Carbon, 1).AddSingleBond(-1, 0).AddAtom(AtomType.Carbon, 1).AddDoubleBond(0, -1).AddAtom(AtomType.Carbon, 0).AddSingleBond(-1, 0).AddAtom(AtomType.Fluorine, 0).Pop().AddSingleBond(1, -1)
                    .AddAtom(AtomType.Carbon, 1).AddDoubleBond(1, 0).AddAtom(AtomType.Carbon, 1).AddSingleBond(0, 1)
        });

        // Twelve atoms (eleven carbon, one nitrogen) include five AddAtom(AtomType.Carbon, 3). All
        // twelve bond calls are single bonds, and the AddSingleBond(-1, 1) followed by Pop is the
        // one with no atom.
        defineNode(new PuzzleDefinition()
        {
            ID = PuzzleID.Neramexane,
            name = "Neramexane",
            client = StringTable.Get(-320494336),
            bonusDescription = StringTable.Get(-320491631),
            IsHidden = true,
            target = new AtomSoupBuilder().AddAtom(AtomType.Carbon, 0).AddSingleBond(0, 1).AddAtom(AtomType.Carbon, 2).AddSingleBond(1, 0).AddAtom(AtomType.Carbon, 0).AddSingleBond(1, 0).AddAtom(AtomType.Nitrogen, 2).Pop().AddSingleBond(-1, 1)
                .AddAtom(AtomType.Carbon, 3).Pop().AddSingleBond(1, -1).AddAtom(AtomType.Carbon, 2).AddSingleBond(0, -1).AddAtom(AtomType.Carbon, 0).AddSingleBond(1, 0).AddAtom(AtomType.Carbon, 3).Pop().AddSingleBond(-1, 0)
                    .AddAtom(AtomType.Carbon, 2).AddSingleBond(-1, 1).Pop().Pop().AddSingleBond(0, -1).AddAtom(AtomType.Carbon, 3).Pop().Pop().Pop().Pop().Pop().AddSingleBond(-1, 1).AddAtom(AtomType.Carbon, 3)
                    .Pop().AddSingleBond(0, -1).AddAtom(AtomType.Carbon, 3)
        });

        // Seven atoms (two carbon, two AddAtom(AtomType.Oxygen, 1), three chlorine) are joined by
        // six single bonds, each followed by an atom. The client key is shared with Ethanol,
        // Barbital, Methaqualone and Ethchlorvynol.
        defineNode(new PuzzleDefinition()
        {
            ID = PuzzleID.ChloralHydrate,
            name = "Chloral Hydrate",
            client = StringTable.Get(-320495180),
            bonusDescription = StringTable.Get(-320491631),
            IsHidden = true,
            target = new AtomSoupBuilder().AddAtom(AtomType.Carbon, 0).AddSingleBond(0, 1).AddAtom(AtomType.Carbon, 1).AddSingleBond(1, 0).AddAtom(AtomType.Oxygen, 1).Pop().AddSingleBond(-1, 1).AddAtom(AtomType.Oxygen, 1).Pop().Pop()
                .AddSingleBond(-1, 0).AddAtom(AtomType.Chlorine, 0).Pop().AddSingleBond(0, -1).AddAtom(AtomType.Chlorine, 0).Pop().AddSingleBond(1, -1).AddAtom(AtomType.Chlorine, 0)
        });

        // The second entry that uses AddTripleBond in its target chain.
        defineNode(new PuzzleDefinition()
        {
            ID = PuzzleID.Ethchlorvynol,
            name = "Ethchlorvynol",
            client = StringTable.Get(-320495180),
            bonusDescription = StringTable.Get(-320491631),
            IsHidden = true,
            target = new AtomSoupBuilder().AddAtom(AtomType.Carbon, 0).AddSingleBond(1, 0).AddAtom(AtomType.Carbon, 1).AddDoubleBond(0, 1).AddAtom(AtomType.Carbon, 1).AddSingleBond(1, 0).AddAtom(AtomType.Chlorine, 0).Pop().Pop().Pop()
                .AddSingleBond(0, 1).AddAtom(AtomType.Oxygen, 1).Pop().AddSingleBond(-1, 1).AddAtom(AtomType.Carbon, 0).AddTripleBond(-1, 1).AddAtom(AtomType.Carbon, 1).Pop().Pop().AddSingleBond(0, -1).AddAtom(AtomType.Carbon, 2)
                .AddSingleBond(-1, 0).AddAtom(AtomType.Carbon, 3)
        });

        // hexRotation is R60. Each of the four oxygen atoms follows a double bond, and there are
        // two nitrogens. The chain ends on AddSingleBond(-1, 1) after two Pop calls.
        defineNode(new PuzzleDefinition()
        {
            ID = PuzzleID.Thalidomide,
            name = "Thalidomide",
            client = StringTable.Get(-320493129),
            bonusDescription = StringTable.Get(-320491838),
            IsHidden = true,
            hexRotation = HexRotation.R60,
            target = new AtomSoupBuilder().AddAtom(AtomType.Nitrogen, 0).AddSingleBond(0, 1).AddAtom(AtomType.Carbon, 1).AddSingleBond(0, 1).AddAtom(AtomType.Carbon, 0).AddSingleBond(1, 0).AddAtom(AtomType.Nitrogen, 1).AddSingleBond(1, -1).AddAtom(AtomType.Carbon, 0)
                    .AddDoubleBond(1, 0).AddAtom(AtomType.Oxygen, 0).Pop().AddSingleBond(0, -1).AddAtom(AtomType.Carbon, 2).AddSingleBond(-1, 0).AddAtom(AtomType.Carbon, 2).AddSingleBond(-1, 1).Pop().Pop().Pop()
                    .Pop().Pop().AddDoubleBond(-1, 1).AddAtom(AtomType.Oxygen, 0).Pop().Pop().Pop().AddSingleBond(-1, 1).AddAtom(AtomType.Carbon, 0).AddDoubleBond(-1, 1).AddAtom(AtomType.Oxygen, 0)
                    .Pop().AddSingleBond(0, -1).AddAtom(AtomType.Carbon, 0).AddDoubleBond(-1, 0).AddAtom(AtomType.Carbon, 1).AddSingleBond(0, -1).AddAtom(AtomType.Carbon, 1).AddDoubleBond(1, -1).AddAtom(AtomType.Carbon, 1).AddSingleBond(1, 0).AddAtom(AtomType.Carbon, 1)
                    .AddDoubleBond(0, 1).AddAtom(AtomType.Carbon, 0).AddSingleBond(1, 0).AddAtom(AtomType.Carbon, 0).AddSingleBond(-1, 1).Pop().AddDoubleBond(1, -1).AddAtom(AtomType.Oxygen, 0).Pop().Pop().AddSingleBond(-1, 1)
        });

        // This is the only entry that sets text and the only one that uses HexRotation.R180, here
        // for referenceRotation alongside a hexRotation of R300. The chain starts on a sulfur and
        // adds two AddAtom(AtomType.Oxygen, 1) and four chlorine atoms, ending on the fourth
        // chlorine.
        defineNode(new PuzzleDefinition()
        {
            ID = PuzzleID.Bithionol,
            name = "Bithionol",
            client = StringTable.Get(-320492016),
            bonusDescription = StringTable.Get(-320491806),
            IsHidden = true,
            hexRotation = HexRotation.R300,
            referenceRotation = HexRotation.R180,
            text = "You only need to modify the\ntop half of the original molecule",
            target = new AtomSoupBuilder().AddAtom(AtomType.Sulfur, 0).AddSingleBond(-1, 0).AddAtom(AtomType.Carbon, 0).AddDoubleBond(-1, 1).AddAtom(AtomType.Carbon, 0).AddSingleBond(0, 1).AddAtom(AtomType.Oxygen, 1).Pop().AddSingleBond(-1, 0).AddAtom(AtomType.Carbon, 0)
                    .AddSingleBond(-1, 1).AddAtom(AtomType.Chlorine, 0).Pop().AddDoubleBond(0, -1).AddAtom(AtomType.Carbon, 1).AddSingleBond(1, -1).AddAtom(AtomType.Carbon, 0).AddDoubleBond(1, 0).AddAtom(AtomType.Carbon, 1).AddSingleBond(0, 1).Pop()
                    .Pop().AddSingleBond(0, -1).AddAtom(AtomType.Chlorine, 0).Pop().Pop().Pop().Pop().Pop().Pop().AddSingleBond(1, -1).AddAtom(AtomType.Carbon, 0).AddSingleBond(1, 0)
                    .AddAtom(AtomType.Carbon, 0).AddSingleBond(0, 1).AddAtom(AtomType.Oxygen, 1).Pop().AddDoubleBond(1, -1).AddAtom(AtomType.Carbon, 0).AddSingleBond(1, 0).AddAtom(AtomType.Chlorine, 0).Pop().AddSingleBond(0, -1).AddAtom(AtomType.Carbon, 1)
                    .AddDoubleBond(-1, 0).AddAtom(AtomType.Carbon, 0).AddSingleBond(-1, 1).AddAtom(AtomType.Carbon, 1).AddDoubleBond(0, 1).Pop().Pop().AddSingleBond(0, -1).AddAtom(AtomType.Chlorine, 0)
        });
    }
}
