/*
 * Tests the debug console. Without SDL it checks the entry cap and grouped lines; with a started
 * game it checks opening the overlay window through a frame when the setting is on, and clearing
 * entries with Ctrl+Shift+L. Private fields are read through reflection.
 */
using System.Collections.Generic;
using System.Reflection;
using SDL2;
using Xunit;

public class DebugOverlayTests
{
	/// <summary>
	/// Fields are looked up by name at run time, so renaming one breaks these tests only when they
	/// run.
	/// </summary>
	static T Field<T>(DebugOverlay console, string name) => (T)typeof(DebugOverlay).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(console);

	[Fact]
	public void TheConsoleKeepsTheNewest150EntriesAndReplacesAGroupsLines()
	{
		TestGame.WithoutSdl();
		DebugOverlay console = GameLogic.Instance.DiagnosticMemory();
		for (int i = 0; i < 160; i++)
		{
			// 160 entries against a cap of 150 push out the oldest ten, so "entry 10" becomes the
			// first one kept.
			console.AddEntry(Color.White, "entry " + i);
		}
		List<ConsoleEntry> entries = Field<List<ConsoleEntry>>(console, "entries");
		Assert.Equal(150, entries.Count);
		Assert.Equal("entry 10", entries[0].Text);
		Assert.Equal("entry 159", entries[149].Text);
		console.SetGroupLines("fps", new List<string> { "60" });
		// A second call with the same group name replaces its lines rather than adding to them or
		// making another group.
		console.SetGroupLines("fps", new List<string> { "59", "58" });
		ConsoleGroup group = Assert.Single(Field<List<ConsoleGroup>>(console, "groups"));
		Assert.Equal(new[] { "59", "58" }, group.Lines);
	}

	[Fact]
	public void WithTheSettingOnAFrameOpensAndDrawsTheConsoleWhereCtrlShiftLClears()
	{
		GameLogic game = TestGame.Start();
		try
		{
			DebugOverlay console = game.DiagnosticMemory();
			console.AddEntry(Color.White, "entry");
			game.Frame();
			// While the setting is off, a frame creates no window for the overlay.
			Assert.Null(Field<RenderTarget>(console, "target"));
			game.Settings.ShowDebugOverlay.SetAndSave(true);
			game.Frame();
			RenderTarget target = Field<RenderTarget>(console, "target");
			Assert.NotEqual(0u, SDL.SDL_GetWindowFlags(target.WindowHandle) & (uint)SDL.SDL_WindowFlags.SDL_WINDOW_SHOWN);
			Assert.True(Field<bool>(console, "active"));
			foreach (Key key in new[] { Key.LCTRL, Key.LSHIFT, Key.l })
			{
				SDL.SDL_Event e = new SDL.SDL_Event();
				e.key.type = SDL.SDL_EventType.SDL_KEYDOWN;
				e.key.windowID = SDL.SDL_GetWindowID(target.WindowHandle);
				e.key.sym = (int)key;
				// SDL_PushEvent returns 1 when the event is queued. The keys are addressed to the
				// overlay's window by its ID and take effect only on the next frame, so the entry
				// is still there before it.
				Assert.Equal(1, SDL.SDL_PushEvent(ref e));
			}
			Assert.Single(Field<List<ConsoleEntry>>(console, "entries"));
			game.Frame();
			Assert.Empty(Field<List<ConsoleEntry>>(console, "entries"));
		}
		finally
		{
			game.Shutdown();
		}
	}
}
