/// <summary>
/// The game's hidden strings. A number stands for each of them; this table holds none of their
/// texts, so each number reads back as a token made of its digits.
/// </summary>
public static class StringTable
{
	public static string Get(int id)
	{
		return System.Math.Abs((long)id).ToString();
	}

	public static string dab(int id)
	{
		return Get(id);
	}

	// The strings the code reads by name hold only what their callers need to work: the formats
	// with the places they fill, and the separator, pattern and folder of the solution files.
	public static readonly string solutionFancyScore = "{0} {1} {2}";

	public static readonly string solutionBasicScore = "{0}{1}";

	public static readonly string solutionBeamSuffixSingular = string.Empty;

	public static readonly string solutionBeamSuffixPlural = string.Empty;

	public static readonly string newSolutionName = "{0}";

	public static readonly string copySolutionName = "{0}{1}";

	public static readonly string copySolutionNameNum = "'";

	public static readonly string solutionFileFormat = "-";

	public static readonly string nameOfFilesInAppData = "*";

	public static readonly string trashSolutionDirectoryName = "trash";

	// The solitaire's win count format, and its labels.
	public static readonly string solitaireScreenPuzzle = "{0}";

	public static readonly string solitaireScreenReset = string.Empty;

	public static readonly string solitaireScreenMenu = string.Empty;

	public static readonly string solitaireScreenText1 = string.Empty;

	public static readonly string solitaireScreenText2 = string.Empty;

	public static readonly string solitaireScreenText3 = string.Empty;

	public static readonly string solitaireScreenText4 = string.Empty;

	public static readonly string solitaireScreenSolved = string.Empty;
}
