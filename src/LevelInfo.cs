/// <summary>
/// A story entry: shown once requiredSolvedPuzzles puzzles are solved; bgg holds its lines.
/// </summary>
public sealed class LevelInfo
{
	public int requiredSolvedPuzzles;
	public string[] bgg;
}

public sealed partial class StoryScreen
{
	public enum TextPhase
	{
		WaitingToFadeIn,
		TypingOut,
		WaitingForManualMomentum,
		WaitingToFadeOut,
		Fading,
		ReverseFading
	}
}
