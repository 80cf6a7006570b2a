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
	/// A game state with an input frame over a 960x540 window that SDL never sees.
	/// </summary>
	public static RenderTarget WithoutSdl()
	{
		GameLogic.Instance = new GameLogic();
		RenderTarget window = new RenderTarget(IntPtr.Zero, IntPtr.Zero);
		window.SetPixelSize(960, 540);
		InputState.BeginState(window);
		GameLogic.Instance.drb.bke = window.PixelToWorld();
		return window;
	}
}
