using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using SDL2;
using Xunit;

/// <summary>
/// The settings and controls-help screens through their own Update, with input set on the window.
/// Positions are the world points of the settings page's rows (it starts at 475 and steps down).
/// </summary>
public class SettingsScreenTests : IDisposable
{
	public void Dispose()
	{
		AudioBatchFactory.Begin().Voices.Clear();
		AudioBatchFactory.DeviceId = 0;
		GameLogic.Instance.Shutdown();
	}

	sealed class CountingDevice : NullRenderBackend
	{
		public int Draws;

		public override void DrawPrimitives(uint startIndex, uint count, int baseVertex) => Draws++;
	}

	[DllImport("libSDL2-2.0.so.0")]
	static extern IntPtr SDL_GetHint([MarshalAs(UnmanagedType.LPUTF8Str)] string name);

	static void MoveTo(float x, float y)
	{
		RenderTarget window = GameLogic.Instance.Window;
		window.SetCursorPosition(new Vector2(x, 0.5f * (InputState.ReferenceBottom + window.WindowSize.Y) - y) * window.DpiScale);
	}

	static void Step(IScreen screen)
	{
		RenderTarget window = GameLogic.Instance.Window;
		GameLogic.Instance.InputFrame.PixelToWorld = window.PixelToWorld();
		Canvas.UseTarget(window);
		screen.Update(0.02f);
		Canvas.Flush();
		window.BeginInputFrame();
	}

	/// <summary>
	/// Presses at the point of a radio button, then lets go.
	/// </summary>
	static void Click(IScreen screen, float x, float y)
	{
		MoveTo(x + 8f, y + 8f);
		GameLogic.Instance.Window.PressedButtons.Add(MouseButton.LeftButton);
		Step(screen);
		GameLogic.Instance.Window.PressedButtons.Remove(MouseButton.LeftButton);
		Step(screen);
	}

	static SettingsScreen Open()
	{
		TestGame.Start();
		SettingsScreen screen = new SettingsScreen();
		ScreenStack.Push(screen);
		return screen;
	}

	[Fact]
	public void RadioOptionsChangeTheSettingsTheWindowAndTheConfigFile()
	{
		SettingsScreen screen = Open();
		GameLogic game = GameLogic.Instance;
		// Xvfb's display has one mode; a second, smaller one stands for a display with more.
		GameLogic.Resolutions = new[] { game.Window.GetDisplayIndexOfWindow(), new Index2(800, 600) };
		Click(screen, 586, 429);
		Assert.False(game.Settings.Fullscreen.ReadValue());
		Assert.False(game.Window.IsFullscreenWindow());
		Click(screen, 586, 408);
		int width, height;
		SDL.SDL_GetWindowSize(game.Window.WindowHandle, out width, out height);
		Assert.Equal(new Index2(800, 600), new Index2(width, height));
		Click(screen, 586, 369);
		Assert.False(game.Settings.VSync.ReadValue());
		Assert.Equal("0", Marshal.PtrToStringUTF8(SDL_GetHint(SDL.SDL_HINT_RENDER_VSYNC)));

		game.Settings.Config().Flush();
		GameSettings saved = new GameSettings(Path.Combine(AppEnvironment.DataDirectory, "settings.cfg"));
		Assert.False(saved.Fullscreen.ReadValue());
		Assert.False(saved.VSync.ReadValue());
		Assert.Equal(new Index2(800, 600), saved.GetResolution());
	}

	[Fact]
	public void DraggingTheEffectsSliderSetsTheVolumeAndPlaysThePreviewOnRelease()
	{
		SettingsScreen screen = Open();
		GameLogic game = GameLogic.Instance;
		// As in AudioTests: a device id with no device, so the voices stay listed.
		AudioBatchFactory.Close();
		AudioBatchFactory.DeviceId = 1;
		MoveTo(470, 175);
		game.Window.PressedButtons.Add(MouseButton.LeftButton);
		Step(screen);
		// The track is 202 wide from 467: 101 along is half.
		MoveTo(568, 175);
		Step(screen);
		Assert.Equal(0.5f, game.Settings.SoundEffectsVolume.ReadValue(), 3);
		Assert.DoesNotContain(AudioBatchFactory.Begin().Voices, voice => ((SampleCursor)voice.SourceCursor).Source == Assets.GetSounds().Sound15.Source);
		// The drag goes on past the bar's end and the value stops at 1.
		MoveTo(900, 300);
		Step(screen);
		Assert.Equal(1f, game.Settings.SoundEffectsVolume.ReadValue());
		game.Window.PressedButtons.Remove(MouseButton.LeftButton);
		Step(screen);
		Assert.Equal(Assets.GetSounds().Sound15.Source, ((SampleCursor)AudioBatchFactory.Begin().Voices.Last().SourceCursor).Source);
	}

	[Fact]
	public void TheControlModeIsTheLayoutOfTheInstructionKeys()
	{
		SettingsScreen screen = Open();
		GameLogic.Instance.Settings.ControlMode.SetAndSave(KeyboardLayout.Qwerty);
		Assert.Equal(Key.z, PuzzleScreen.GetInstructionKey(Instruction.Undo));
		Click(screen, 466, 258);
		Assert.Equal(KeyboardLayout.Azerty, GameLogic.Instance.Settings.ControlMode.ReadValue());
		Assert.Equal(Key.w, PuzzleScreen.GetInstructionKey(Instruction.Undo));
		Click(screen, 586, 240);
		Assert.Equal(Key.KP_0, PuzzleScreen.GetInstructionKey(Instruction.Hint));
	}

	[Fact]
	public void ControlShiftRRecordsTheCampaignsBestsAgainFromTheSavedSolutions()
	{
		SettingsScreen screen = Open();
		GameLogic game = GameLogic.Instance;
		// A best that no saved solution holds, as after the solution that made it was deleted.
		game.PuzzleState.RecordSolution(PuzzleID.HydrogenPeroxide, new Dictionary<Metric, int> { { Metric.Cycles, 1 }, { Metric.Modules, 1 }, { Metric.Symbols, 1 } });
		Solution solution = Solution.Create(PuzzleID.HydrogenPeroxide, true);
		solution.metricCounts = new Dictionary<Metric, int> { { Metric.Cycles, 40 }, { Metric.Modules, 3 }, { Metric.Symbols, 9 } };
		game.solutions.Add(solution);
		game.Window.HeldKeys.UnionWith(new[] { Key.LCTRL, Key.LSHIFT, Key.r });
		Step(screen);
		game.Frame();
		Assert.Equal(solution.metricCounts, CampaignProgress.Load(Path.Combine(AppEnvironment.DataDirectory, "progress.json")).BestMetrics[PuzzleID.HydrogenPeroxide]);
	}

	[Fact]
	public void TheControlsHelpDrawsInEveryLayoutAndEscapeGoesBack()
	{
		SettingsScreen settings = Open();
		GameLogic game = GameLogic.Instance;
		ControlsHelpScreen help = new ControlsHelpScreen();
		ScreenStack.Push(help);
		foreach (KeyboardLayout layout in Enum.GetValues<KeyboardLayout>())
		{
			game.Settings.ControlMode.SetAndSave(layout);
			CountingDevice device = new CountingDevice();
			game.PresenterState.Backend = device;
			Step(help);
			Assert.True(device.Draws > 0);
		}
		game.Window.HeldKeys.Add(Key.ESCAPE);
		Step(help);
		Assert.Same(settings, ScreenStack.CurrentScreen().Value());
	}
}
