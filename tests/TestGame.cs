using System;
using System.IO;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as Program does, with its data in a fresh folder, or sets up only the game
/// state and a window object without SDL.
/// </summary>
public static class TestGame
{
	public static string NewDataDirectory()
	{
		string directory = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(directory);
		AppEnvironment.DataDirectory = directory;
		return directory;
	}

	public static GameLogic Start()
	{
		NewDataDirectory();
		return GameLogic.Start();
	}

	/// <summary>
	/// One frame of the screen stack as the loop runs it. Keys and buttons from the frame before
	/// were let go before it; input puts this frame's on the window.
	/// </summary>
	public static void Frame(float timeDelta, Action<RenderTarget> input = null)
	{
		RenderTarget window = GameLogic.Instance.Window;
		window.PressedButtons.Clear();
		window.HeldKeys.Clear();
		window.BeginInputFrame();
		input?.Invoke(window);
		GameLogic.Instance.InputFrame.PixelToWorld = window.PixelToWorld();
		Canvas.UseTarget(window);
		ScreenStack.Update(timeDelta);
		Canvas.Flush();
	}

	/// <summary>
	/// Puts the cursor on a point in world coordinates and presses the left button there.
	/// </summary>
	public static void Click(RenderTarget window, Vector2 world)
	{
		window.SetCursorPosition(new Vector2(world.X * window.DpiScale, (0.5f * (InputState.ReferenceBottom + window.WindowSize.Y) - world.Y) * window.DpiScale));
		window.PressedButtons.Add(MouseButton.LeftButton);
	}

	/// <summary>
	/// A game state with an input frame over a 960x540 window that SDL never sees.
	/// </summary>
	public static RenderTarget WithoutSdl()
	{
		GameLogic.Instance = new GameLogic();
		RenderTarget window = new RenderTarget(IntPtr.Zero, IntPtr.Zero);
		window.SetPixelSize(960, 540);
		InputState.BeginState(window);
		GameLogic.Instance.InputFrame.PixelToWorld = window.PixelToWorld();
		return window;
	}
}
