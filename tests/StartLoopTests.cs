/*
 * Drives the real game loop with SDL events queued ahead of time and checks, through a screen that
 * records its input state once per update, that key and button edges show on one frame while held
 * state lasts until release. A key down and a full click are queued before the first frame, the
 * key up before the third, then a quit that Run handles. After shutdown it reads the settings file
 * in the fresh data directory.
 */
using System.Collections.Generic;
using System.IO;
using SDL2;
using Xunit;

public class StartLoopTests
{
	sealed class ProbeScreen : IScreen
	{
		public readonly List<string> Frames = new List<string>();

		public bool IsFullscreen => true;

		public void OnActivate(bool beingPushed) { }

		public void OnReload() { }

		public void Update(float timeDelta)
		{
			// Each update appends one line: key a pressed, down and released, then left button
			// pressed and released, then the mouse world position.
			Frames.Add($"{InputState.IsKeyPressed(Key.a)} {InputState.IsKeyDown(Key.a)} {InputState.IsKeyReleased(Key.a)} {InputState.IsMouseButtonPressed(MouseButton.LeftButton)} {InputState.IsMouseButtonReleased(MouseButton.LeftButton)} {InputState.GetMouseWorldPosition()}");
		}
	}

	static void Push(SDL.SDL_Event e)
	{
		// SDL_PushEvent returns 1 when the event was queued, so a dropped event fails here instead
		// of later.
		Assert.Equal(1, SDL.SDL_PushEvent(ref e));
	}

	static SDL.SDL_Event KeyEvent(GameLogic game, SDL.SDL_EventType type)
	{
		SDL.SDL_Event e = new SDL.SDL_Event();
		e.key.type = type;
		e.key.windowID = SDL.SDL_GetWindowID(game.Window.WindowHandle);
		e.key.sym = (int)global::Key.a;
		return e;
	}

	[Fact]
	public void TheLoopFeedsEventsToTheScreensUntilQuit()
	{
		GameLogic game = TestGame.Start();
		try
		{
			ProbeScreen probe = new ProbeScreen();
			ScreenStack.Push(probe);
			Push(KeyEvent(game, SDL.SDL_EventType.SDL_KEYDOWN));
			SDL.SDL_Event click = new SDL.SDL_Event();
			click.button.type = SDL.SDL_EventType.SDL_MOUSEBUTTONDOWN;
			click.button.windowID = SDL.SDL_GetWindowID(game.Window.WindowHandle);
			click.button.button = 1;
			// Pixel coordinates are window units times DpiScale, so the probe reads the world
			// point (480, 270) that every recorded frame checks.
			click.button.x = (int)(480 * game.Window.DpiScale);
			click.button.y = (int)(game.Window.WindowSize.Y / 2 * game.Window.DpiScale);
			Push(click);
			click.button.type = SDL.SDL_EventType.SDL_MOUSEBUTTONUP;
			// Down and up are queued together, yet the press shows on the first frame and the
			// release on the second.
			Push(click);
			game.Frame();
			game.Frame();
			Push(KeyEvent(game, SDL.SDL_EventType.SDL_KEYUP));
			game.Frame();
			SDL.SDL_Event quit = new SDL.SDL_Event();
			quit.type = SDL.SDL_EventType.SDL_QUIT;
			Push(quit);
			game.Run();
			Assert.Equal("True True False True False (480, 270)", probe.Frames[0]);
			Assert.Equal("False True False False True (480, 270)", probe.Frames[1]);
			Assert.Equal("False False True False False (480, 270)", probe.Frames[2]);
			// Run adds a fourth update before it stops on the quit event.
			Assert.Equal(4, probe.Frames.Count);
		}
		finally
		{
			game.Shutdown();
		}
		string config = File.ReadAllText(Path.Combine(AppEnvironment.DataDirectory, "settings.cfg"));
		Assert.Contains("HighTextureQuality = True", config);
	}
}
