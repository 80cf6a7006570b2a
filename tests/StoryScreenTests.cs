/*
 * Shows a StoryScreen over a freshly started game and steps its Update directly, reading the
 * private fields phase, lineIndex, music, pendingSound and inverted by reflection. The tests check
 * the timed phases of one line, that space ends a hold, that the end of an entry fades the music,
 * saves the entry as seen and pops the screen, and that the marker line of the last entry switches
 * to inverted lines with a sound and back. Step wraps each update between Canvas.UseTarget and
 * Canvas.Flush as a frame would.
 */
using System.IO;
using System.Reflection;
using Xunit;

public class StoryScreenTests
{
	static T Field<T>(StoryScreen screen, string name)
	{
		// GetField returns null for a renamed field, and this line then throws.
		return (T)typeof(StoryScreen).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(screen);
	}

	static StoryScreen Show(LevelInfo entry)
	{
		TestGame.Start();
		StoryScreen screen = new StoryScreen(entry);
		ScreenStack.Push(screen);
		return screen;
	}

	static void Step(StoryScreen screen, float seconds)
	{
		Canvas.UseTarget(GameLogic.Instance.Window);
		screen.Update(seconds);
		Canvas.Flush();
	}

	/// <summary>
	/// Steps a little short of the phase's duration, then past it, and returns the phase reached.
	/// </summary>
	static StoryScreen.TextPhase Cross(StoryScreen screen, float duration)
	{
		StoryScreen.TextPhase before = Field<StoryScreen.TextPhase>(screen, "phase");
		// The phase must hold at duration minus 0.05; the next 0.1 brings the total to duration
		// plus 0.05, so Cross(screen, 0.5f) steps 0.45 and then 0.1.
		Step(screen, duration - 0.05f);
		Assert.Equal(before, Field<StoryScreen.TextPhase>(screen, "phase"));
		Step(screen, 0.1f);
		return Field<StoryScreen.TextPhase>(screen, "phase");
	}

	[Fact]
	public void EachLineWaitsFadesInHoldsByItsLengthAndFadesOut()
	{
		LevelInfo entry = StoryScreen.StoryEntries[0];
		StoryScreen screen = Show(entry);
		Assert.Equal(StoryScreen.TextPhase.TypingOut, Cross(screen, 0.5f));
		Assert.Equal(0, Field<int>(screen, "lineIndex"));
		Assert.Equal(StoryScreen.TextPhase.WaitingForManualMomentum, Cross(screen, 0.5f));
		// The hold lasts one second plus a twentieth of a second per character, so a 40-character
		// line holds for 3 seconds.
		Assert.Equal(StoryScreen.TextPhase.WaitingToFadeOut, Cross(screen, 1f + entry.bgg[0].Length / 20f));
		Assert.Equal(StoryScreen.TextPhase.WaitingToFadeIn, Cross(screen, 0.5f));
		Assert.Equal(0, Field<int>(screen, "lineIndex"));
		// The wait of 0.5 seconds before the next line is where lineIndex moves from 0 to 1.
		Assert.Equal(StoryScreen.TextPhase.TypingOut, Cross(screen, 0.5f));
		Assert.Equal(1, Field<int>(screen, "lineIndex"));
	}

	[Fact]
	public void SpaceEndsAHold()
	{
		StoryScreen screen = Show(StoryScreen.StoryEntries[0]);
		Step(screen, 0.5f);
		Step(screen, 0.5f);
		// The two half-second steps end the wait and the fade-in, so the screen is now holding the
		// first line.
		Step(screen, 0.01f);
		Assert.Equal(StoryScreen.TextPhase.WaitingForManualMomentum, Field<StoryScreen.TextPhase>(screen, "phase"));
		// Space is put on the window's held keys directly, with no SDL event.
		GameLogic.Instance.Window.HeldKeys.Add(Key.SPACE);
		Step(screen, 0.01f);
		Assert.Equal(StoryScreen.TextPhase.WaitingToFadeOut, Field<StoryScreen.TextPhase>(screen, "phase"));
	}

	[Fact]
	public void TheEndFadesTheMusicMarksTheEntrySeenAndPops()
	{
		LevelInfo entry = StoryScreen.StoryEntries[0];
		StoryScreen screen = Show(entry);
		// Each step ends one phase: four per line, then the wait that finds no line left.
		for (int i = 0; i < 4 * entry.bgg.Length; i++)
		{
			Step(screen, 10f);
		}
		Assert.False(GameLogic.Instance.PuzzleState.GetIsCreditRollSeen(entry.requiredSolvedPuzzles));
		Assert.Equal(screen, ScreenStack.CurrentScreen().Value());
		// Only this step, which finds no line left, marks the entry seen and pops the screen.
		Step(screen, 10f);
		Assert.False(ScreenStack.CurrentScreen().HasValue());
		Assert.Equal(-1f / 8f, Field<AudioHandle>(screen, "music").FadeRate);
		string saved = Path.Combine(AppEnvironment.DataDirectory, "progress.json");
		// Loading progress.json again from disk shows the seen flag was saved, not only set in
		// memory.
		Assert.True(CampaignProgress.Load(saved).GetIsCreditRollSeen(entry.requiredSolvedPuzzles));
	}

	[Fact]
	public void TheMarkerLineTurnsToTheInvertedLinesWithItsSoundAndBackBeforeTheEnd()
	{
		LevelInfo entry = StoryScreen.StoryEntries[StoryScreen.StoryEntries.Length - 1];
		int marker = System.Array.IndexOf(entry.bgg, "this is a heavy explanation");
		StoryScreen screen = Show(entry);
		// Four steps per line before the marker and one more for its wait leave the screen fading
		// with lineIndex already past the marker.
		for (int i = 0; i < 4 * marker + 1; i++)
		{
			Step(screen, 10f);
		}
		Assert.Equal(StoryScreen.TextPhase.Fading, Field<StoryScreen.TextPhase>(screen, "phase"));
		Assert.Equal(marker + 1, Field<int>(screen, "lineIndex"));
		Assert.True(Field<Maybe<AudioHandle>>(screen, "pendingSound").HasValue());
		AudioHandle sound = Field<Maybe<AudioHandle>>(screen, "pendingSound").Value();
		// The fade after the marker line lasts 4.5 seconds before typing resumes with inverted
		// lines.
		Assert.Equal(StoryScreen.TextPhase.TypingOut, Cross(screen, 4.5f));
		Assert.True(Field<bool>(screen, "inverted"));
		for (int i = 0; i < 4 * (entry.bgg.Length - marker - 1); i++)
		{
			Step(screen, 10f);
		}
		Assert.Equal(StoryScreen.TextPhase.ReverseFading, Field<StoryScreen.TextPhase>(screen, "phase"));
		Assert.False(Field<bool>(screen, "inverted"));
		// The sound kept from the marker fades at the same rate as the music at the end.
		Assert.Equal(-1f / 8f, sound.FadeRate);
		Step(screen, 10f);
		// One step ends the reverse fade and the next finds no line left and pops.
		Step(screen, 10f);
		Assert.False(ScreenStack.CurrentScreen().HasValue());
		Assert.True(GameLogic.Instance.PuzzleState.GetIsCreditRollSeen(entry.requiredSolvedPuzzles));
	}
}
