/*
 * Shared game vocabulary as explicitly numbered enums for puzzles, parts, precursors, metrics,
 * atoms, unlock events, image compression and pixel channels, plus animation frames built from
 * patches. Each patch pairs a source position with a destination position. Every enum member
 * carries a fixed integer, so reordering the source never changes a stored value.
 */
using Foundation;
using _ = Foundation._;

/// <summary>
/// Backed by ushort, so a stored compression tag takes two bytes rather than the default four.
/// </summary>
public enum ImageCompression : ushort
{
    Raw = 0,
    RLE = 1,
}
/// <summary>
/// Deprecated and special entries keep their numbers, so the numbering runs from 0 to 81 with no
/// gaps even though several members are not drug puzzles.
/// </summary>
public enum PuzzleID : int
{
    Invalid = 0,
    DEPRECATED_Tutorial1 = 1,
    HydrogenPeroxide = 2,
    DEPRECATED_UnbondingTutorial = 3,
    NitrousOxide = 4,
    Ethanol = 5,
    GHB = 6,
    Cyanamide = 7,
    Tranylcypromine = 8,
    MDMA = 9,
    Dimercaprol = 10,
    Nicotine = 11,
    DEPRECATED_Fentanyl = 12,
    Ketamine = 13,
    Propofol = 14,
    DMT = 15,
    Caffeine = 16,
    Mebicar = 17,
    Phencyclidine = 18,
    Amphetamine = 19,
    Barbital = 20,
    Methylhexanamine = 21,
    Metformin = 22,
    Sertraline = 23,
    Aspirin = 24,
    Modafinil = 25,
    Epinephrine = 26,
    Benzylpiperazine = 27,
    Pyrazinamide = 28,
    Lidocaine = 29,
    DEPRECATED_RCS4 = 30,
    KojicAcid = 31,
    DMSO = 32,
    DimethylEther = 33,
    Piracetam = 34,
    Chloroform = 35,
    Valnoctamide = 36,
    Propranolol = 37,
    Diazepam = 38,
    Dapsone = 39,
    Mescaline = 40,
    Dimethylthiambutene = 41,
    SolitaireMain = 42,
    SwitchToBonus = 43,
    SwitchToMain = 44,
    Placeholder = 45,
    Ibuprofen = 46,
    LevelEditor = 47,
    Propylthiouracil = 48,
    Isoflurane = 49,
    Inositol = 50,
    PyridoxalPhosphate = 51,
    SulfurHexafluoride = 52,
    Hydrochlorothiazide = 53,
    Mianserin = 54,
    Fluorouracil = 55,
    Cytophosphane = 56,
    Ethambutol = 57,
    Nitroglycerin = 58,
    Fosfomycin = 59,
    SulfurMustard = 60,
    Sarin = 61,
    Paracetamol = 62,
    ClodronicAcid = 63,
    Lamotrigine = 64,
    Methaqualone = 65,
    Hexestrol = 66,
    Thiotepa = 67,
    Mexiletine = 68,
    Promazine = 69,
    Altretamine = 70,
    Pyrimethamine = 71,
    Lysine = 72,
    VitaminC = 73,
    Fluoperazine = 74,
    Neramexane = 75,
    ChloralHydrate = 76,
    Ethchlorvynol = 77,
    Thalidomide = 78,
    Bithionol = 79,
    SolitaireBonus = 80,
    /// <summary>
    /// Stands for no particular puzzle and is never defined.
    /// </summary>
    Random = 81,
}
/// <summary>
/// Value 2 stays reserved by its deprecated member, so any new part type must take 4 or higher to
/// avoid an old meaning.
/// </summary>
public enum PartTypeID : int
{
    Invalid = 0,
    Input = 1,
    DEPRECATED_Output = 2,
    Beam = 3,
}
public enum PrecursorID : int
{
    Invalid = 0,
    Water = 1,
    Ammonia = 2,
    HydrochloricAcid = 3,
    SulfuricAcid = 4,
    Acetone = 5,
    Cyclohexane = 6,
    Methanol = 7,
    EthyleneGlycol = 8,
    Propene = 9,
    AceticAcid = 10,
    Benzene = 11,
    Carbamide = 12,
    PhosphoricAcid = 13,
    HydrofluoricAcid = 14,
    Hydrazine = 15,
    Butanone = 16,
    ThionylChloride = 17,
    Dioxane = 18,
    Toluene = 19,
    FormicAcid = 20,
    Butylene = 21,
    Isobutane = 22,
    Triazine = 23,
}
public enum Metric : int
{
    Cycles = 0,
    Modules = 1,
    Symbols = 2,
}
/// <summary>
/// The three colour channels use 0 to 2, while the special channels take the top of the ushort
/// range: 65535 is ushort.MaxValue, and 65534 and 65533 sit just below it.
/// </summary>
public enum PixelChannel : ushort
{
    Red = 0,
    Green = 1,
    Blue = 2,
    RealLayerMask = 65533,
    LayerMask = 65534,
    Transparent = 65535,
}
public struct AnimationFrame
{
    public AnimationPatch[] Patches;
}
public struct AnimationPatch
{
    /// <summary>
    /// All four coordinates are ushort, so a patch can address positions only from 0 to 65535 on
    /// either axis.
    /// </summary>
    public ushort SrcX;
    public ushort SrcY;
    public ushort DestX;
    public ushort DestY;
}
public enum UnlockEventType : int
{
    Unlocked = 0,
    Solved = 1,
}
/// <summary>
/// Values follow atomic numbers, so gaps appear between them, for example Fluorine 9 then
/// Phosphorus 15.
/// </summary>
public enum AtomType : int
{
    Carbon = 6,
    Nitrogen = 7,
    Oxygen = 8,
    Fluorine = 9,
    Phosphorus = 15,
    Sulfur = 16,
    Chlorine = 17,
}
