using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using SDL2;

/// <summary>
/// The one game state: the window and its input, the screens, the renderer's state, the settings
/// and the loaded assets. Start makes it; Run drives frames until the main window is closed.
/// </summary>
public sealed class GameLogic
{
	public static GameLogic Instance;

	/// <summary>
	/// Presenter's bindings and caches.
	/// </summary>
	public GameState PresenterState = new GameState();

	/// <summary>
	/// The loaded textures, fonts, sounds and shaders.
	/// </summary>
	public ServiceContainer Services;

	/// <summary>
	/// InputState's current frame.
	/// </summary>
	public RenderFrame InputFrame;

	/// <summary>
	/// True while input is suspended.
	/// </summary>
	public bool InputSuspended;

	/// <summary>
	/// The connected controllers by joystick instance.
	/// </summary>
	public Dictionary<int, ControllerState> Controllers = new Dictionary<int, ControllerState>();

	public Maybe<string> PendingMessage = MaybeHelper.None;

	/// <summary>
	/// The font atlases loaded so far, shared by fonts that ask for the same file and size.
	/// </summary>
	public List<Zone> FontAtlases = new List<Zone>();

	/// <summary>
	/// Set when a puzzle screen makes a correct product; the story screen clears it each frame.
	/// </summary>
	public bool CorrectProductMade;

	public GameSettings Settings;

	public CampaignProgress PuzzleState;

	public SolitaireState solitaireState;

	public SolitaireWinCount solitaireWins = new SolitaireWinCount();

	public PegboardState pegboardState = new PegboardState();

	/// <summary>
	/// Every saved solution, in the order they were made.
	/// </summary>
	public List<Solution> solutions;

	public CanvasState Canvas = new CanvasState();

	public ScreenContext Screens = new ScreenContext();

	public RenderTarget Window;

	/// <summary>
	/// The usage log. The launch, language and settings lines are written at start; the puzzle
	/// screen writes LogPuzzleStart and LogPuzzleComplete.
	/// </summary>
	public UsageLogger UsageLog = new UsageLogger();

	/// <summary>
	/// Sends the usage logs; its replies run in Frame.
	/// </summary>
	public Uploader LogUploader = new Uploader();

	private readonly DebugOverlay console = new DebugOverlay();

	/// <summary>
	/// Cleared by the level select while its intro or its fade-out plays.
	/// </summary>
	public bool PauseMenuEnabled = true;

	/// <summary>
	/// The window sizes the settings screen offers: the distinct sizes of the display's modes in
	/// SDL's order, largest first, at most four (the page has two rows of two). Read at start.
	/// </summary>
	public static Index2[] Resolutions = new Index2[0];

	/// <summary>
	/// Set by the settings screen when the resolution setting changes; UpdateDisplaySettings then
	/// resizes the window.
	/// </summary>
	public bool ResolutionChanged;

	/// <summary>
	/// Solutions whose metrics wait to be recorded in the campaign; Frame records them.
	/// </summary>
	public Queue<Solution> Solutions = new Queue<Solution>();

	private readonly List<RenderTarget> windows = new List<RenderTarget>();

	private bool quit;

	private readonly Stopwatch clock = new Stopwatch();

	/// <summary>
	/// Starts SDL, reads the settings, opens the window and loads the assets.
	/// </summary>
	public static GameLogic Start()
	{
		if (SDL.SDL_Init(SDL.SDL_INIT_VIDEO | SDL.SDL_INIT_GAMECONTROLLER) != 0)
		{
			throw new DebugAbortException("SDL_Init: " + SDL.SDL_GetError());
		}
		GameLogic game = new GameLogic();
		Instance = game;
		Fallbacks.Load();
		game.Settings = new GameSettings(Path.Combine(AppEnvironment.DataDirectory, "settings.cfg"));
		Fallbacks.CurrentLanguage = game.Settings.LanguageSetting.ReadValue();
		PuzzleRegistry.InitializeDefinitions();
		PartTypeRegistry.InitializeDefaults();
		Directory.CreateDirectory(AppEnvironment.DataDirectory);
		game.PuzzleState = CampaignProgress.Load(Path.Combine(AppEnvironment.DataDirectory, "progress.json"));
		game.solutions = SolutionManager.LoadAll();
		Presenter.SetBackend(ScreenKind.OpenGL, false);
		Index2 resolution = game.Settings.GetResolution();
		game.Window = game.OpenWindow(BuildFlags.AppTitle, resolution.X, resolution.Y, game.Settings.DisplayIndex.ReadValue());
		game.Window.SetFullscreen(game.Settings.Fullscreen.ReadValue());
		Resolutions = ReadResolutions(game.Settings.DisplayIndex.ReadValue());
		game.UpdateDisplaySettings();
		InputState.BeginState(game.Window);
		game.Services = new ServiceContainer();
		Assets.Load();
		AudioBatchFactory.Open();
		global::Canvas.Begin(Assets.GetRenderer().Text);
		global::Canvas.SetShader(Assets.GetRenderer().Text);
		for (int slot = 0; slot < Presenter.SlotCount; slot++)
		{
			global::Canvas.SetTextureSlot(slot, Assets.Textures().WhitePixel);
		}
		SDL.SDL_StartTextInput();
		game.UsageLog.LogWindowChange(game.Settings.Fullscreen.ReadValue(), resolution, RenderTarget.GetDisplaySize(game.Settings.DisplayIndex.ReadValue()));
		game.UsageLog.LogLanguageChange(Fallbacks.CurrentLanguage, Fallbacks.LocalizedLabels[Fallbacks.CurrentLanguage]);
		game.UsageLog.LogSettingsChange(game.Settings.AutoLaunchFinalResults.ReadValue(), game.Settings.ShowDebugOverlay.ReadValue(), game.Settings.ShowTutorial.ReadValue());
		return game;
	}

	/// <summary>
	/// Opens a window with its renderer on the given display.
	/// </summary>
	public RenderTarget OpenWindow(string title, int width, int height, int displayIndex)
	{
		int position = SDL.SDL_WINDOWPOS_CENTERED_DISPLAY_MASK | displayIndex;
		IntPtr handle = SDL.SDL_CreateWindow(title, position, position, width, height, SDL.SDL_WindowFlags.SDL_WINDOW_SHOWN);
		if (handle == IntPtr.Zero)
		{
			throw new DebugAbortException("SDL_CreateWindow: " + SDL.SDL_GetError());
		}
		RenderTarget window = new RenderTarget(handle, Presenter.AllocateHandle(handle, width, height));
		window.DisplayIndex = displayIndex;
		window.SetPixelSize(width, height);
		windows.Add(window);
		return window;
	}

	private static Index2[] ReadResolutions(int displayIndex)
	{
		List<Index2> sizes = new List<Index2>();
		for (int i = 0; i < SDL.SDL_GetNumDisplayModes(displayIndex) && sizes.Count < 4; i++)
		{
			SDL.SDL_DisplayMode mode;
			SDL.SDL_GetDisplayMode(displayIndex, i, out mode);
			if (!sizes.Contains(new Index2(mode.w, mode.h)))
			{
				sizes.Add(new Index2(mode.w, mode.h));
			}
		}
		return sizes.ToArray();
	}

	/// <summary>
	/// Applies the display settings: a changed resolution resizes the window when it is windowed,
	/// and VSync goes to SDL's render hint, which makes SDL renderers created after it wait for
	/// the vertical blank (the stand-in renderer creates none, so nothing waits here).
	/// </summary>
	public void UpdateDisplaySettings()
	{
		SDL.SDL_SetHint(SDL.SDL_HINT_RENDER_VSYNC, Settings.VSync.ReadValue() ? "1" : "0");
		if (ResolutionChanged)
		{
			ResolutionChanged = false;
			if (!Settings.Fullscreen.ReadValue())
			{
				Window.SetWindowSize(Settings.GetResolution());
			}
			UsageLog.LogWindowChange(Settings.Fullscreen.ReadValue(), Settings.GetResolution(), Window.GetDisplayIndexOfWindow());
		}
	}

	/// <summary>
	/// Takes the window to desktop fullscreen, or back to a window of the resolution setting.
	/// </summary>
	public void SetFullscreen(bool fullscreen)
	{
		Window.SetFullscreen(fullscreen);
		if (!fullscreen)
		{
			Window.SetWindowSize(Settings.GetResolution());
		}
		UsageLog.LogWindowChange(fullscreen, Settings.GetResolution(), Window.GetDisplayIndexOfWindow());
	}

	/// <summary>
	/// A resolution is supported when a window of that size fits the display the window is on.
	/// </summary>
	public bool IsResolutionSupported(Index2 resolution)
	{
		Index2 display = Window.GetDisplayIndexOfWindow();
		return resolution.X <= display.X && resolution.Y <= display.Y;
	}

	/// <summary>
	/// Windowed mode needs one of the resolutions to fit.
	/// </summary>
	public bool IsWindowedAvailable()
	{
		return Array.Exists(Resolutions, IsResolutionSupported);
	}

	/// <summary>
	/// The developer console, which Log writes to.
	/// </summary>
	public DebugOverlay DiagnosticMemory()
	{
		return console;
	}

	/// <summary>
	/// Called when a puzzle screen makes a correct product.
	/// </summary>
	public void OnCorrectProduct()
	{
		CorrectProductMade = true;
	}

	/// <summary>
	/// Pops the screens above the given depth; at 0 nothing is left and the game ends.
	/// </summary>
	public void NavigateToLevel(int depth)
	{
		while (Screens.Screens.Count() > depth)
		{
			ScreenStack.Pop();
		}
		quit |= depth == 0;
	}

	/// <summary>
	/// Runs frames until the main window is closed.
	/// </summary>
	public void Run()
	{
		while (!quit)
		{
			Frame();
		}
	}

	/// <summary>
	/// One frame: events into the windows' input, the screens, then the drawing.
	/// </summary>
	public void Frame()
	{
		float timeDelta = clock.IsRunning ? Math.Min((float)clock.Elapsed.TotalSeconds, 0.1f) : 0f;
		clock.Restart();
		foreach (RenderTarget window in windows)
		{
			window.BeginInputFrame();
		}
		foreach (ControllerState controller in Controllers.Values)
		{
			Array.Copy(controller.CurrentButtons, controller.LastButtons, controller.CurrentButtons.Length);
		}
		SDL.SDL_Event e;
		while (SDL.SDL_PollEvent(out e) != 0)
		{
			HandleEvent(e);
		}
		InputFrame.PixelToWorld = Window.PixelToWorld();
		global::Canvas.UseTarget(Window);
		global::Canvas.QueueClear(Color.Black);
		ScreenStack.Update(timeDelta);
		while (Solutions.Count > 0)
		{
			Solution solution = Solutions.Dequeue();
			if (solution.metricCounts.Count > 0)
			{
				PuzzleState.RecordSolution(solution.GetPuzzleId(), solution.metricCounts);
			}
		}
		global::Canvas.Flush();
		Presenter.PresentSurface(Window);
		if (Settings.ShowDebugOverlay.ReadValue())
		{
			console.PrepareFrame();
			console.DrawOverlay();
		}
		LogUploader.RunCallbacks();
		UsageLog.FlushIfDue();
		Settings.Config().Flush();
	}

	private unsafe void HandleEvent(SDL.SDL_Event e)
	{
		switch (e.type)
		{
			case SDL.SDL_EventType.SDL_QUIT:
				quit = true;
				break;
			case SDL.SDL_EventType.SDL_WINDOWEVENT:
				foreach (RenderTarget window in WindowsWithId(e.window.windowID))
				{
					if (e.window.windowEvent == SDL.SDL_WindowEventID.SDL_WINDOWEVENT_CLOSE)
					{
						quit |= window == Window;
						window.CloseRequested = true;
					}
					else if (e.window.windowEvent == SDL.SDL_WindowEventID.SDL_WINDOWEVENT_SIZE_CHANGED)
					{
						window.SetPixelSize(e.window.data1, e.window.data2);
					}
				}
				break;
			case SDL.SDL_EventType.SDL_KEYDOWN:
				foreach (RenderTarget window in WindowsWithId(e.key.windowID))
				{
					window.HeldKeys.Add((Key)e.key.sym);
					window.PressedKeys.Add((Key)e.key.sym);
				}
				break;
			case SDL.SDL_EventType.SDL_KEYUP:
				foreach (RenderTarget window in WindowsWithId(e.key.windowID))
				{
					LetGo(window.HeldKeys, window.ReleasedKeys, window.LateKeyUps, (Key)e.key.sym);
				}
				break;
			case SDL.SDL_EventType.SDL_TEXTINPUT:
				foreach (RenderTarget window in WindowsWithId(e.text.windowID))
				{
					int length = 0;
					while (length < 32 && e.text.text[length] != 0)
					{
						length++;
					}
					window.TextInputBuffer.AddRange(Encoding.UTF8.GetString(e.text.text, length));
				}
				break;
			case SDL.SDL_EventType.SDL_MOUSEMOTION:
				foreach (RenderTarget window in WindowsWithId(e.motion.windowID))
				{
					window.SetCursorPosition(new Vector2(e.motion.x, e.motion.y));
					window.MouseDelta += new Vector2(e.motion.xrel, -e.motion.yrel) / window.DpiScale;
				}
				break;
			case SDL.SDL_EventType.SDL_MOUSEBUTTONDOWN:
				foreach (RenderTarget window in WindowsWithId(e.button.windowID))
				{
					window.SetCursorPosition(new Vector2(e.button.x, e.button.y));
					window.PressedButtons.Add((MouseButton)e.button.button);
					window.DoubleClicked |= e.button.clicks >= 2;
				}
				break;
			case SDL.SDL_EventType.SDL_MOUSEBUTTONUP:
				foreach (RenderTarget window in WindowsWithId(e.button.windowID))
				{
					LetGo(window.PressedButtons, window.ReleasedButtons, window.LateButtonUps, (MouseButton)e.button.button);
				}
				break;
			case SDL.SDL_EventType.SDL_MOUSEWHEEL:
				foreach (RenderTarget window in WindowsWithId(e.wheel.windowID))
				{
					window.WheelDelta += e.wheel.y;
				}
				break;
			case SDL.SDL_EventType.SDL_CONTROLLERDEVICEADDED:
				IntPtr controller = SDL.SDL_GameControllerOpen(e.cdevice.which);
				int instance = SDL.SDL_JoystickInstanceID(SDL.SDL_GameControllerGetJoystick(controller));
				Controllers[instance] = new ControllerState { Instance = instance, Controller = controller };
				break;
			case SDL.SDL_EventType.SDL_CONTROLLERDEVICEREMOVED:
				foreach (ControllerState removed in DictionaryLookup.TryGetValue(Controllers, e.cdevice.which))
				{
					SDL.SDL_GameControllerClose(removed.Controller);
					Controllers.Remove(e.cdevice.which);
				}
				break;
			case SDL.SDL_EventType.SDL_CONTROLLERBUTTONDOWN:
			case SDL.SDL_EventType.SDL_CONTROLLERBUTTONUP:
				foreach (ControllerState state in DictionaryLookup.TryGetValue(Controllers, e.cbutton.which))
				{
					state.CurrentButtons[e.cbutton.button] = e.type == SDL.SDL_EventType.SDL_CONTROLLERBUTTONDOWN;
				}
				break;
			case SDL.SDL_EventType.SDL_CONTROLLERAXISMOTION:
				foreach (ControllerState state in DictionaryLookup.TryGetValue(Controllers, e.caxis.which))
				{
					state.Axises[e.caxis.axis] = e.caxis.axisValue;
				}
				break;
		}
	}

	/// <summary>
	/// A key or button let go: at once if it was down last frame, else at the start of the next
	/// frame, so a tap shorter than a frame still reads as pressed.
	/// </summary>
	private static void LetGo<T>(HashSet<T> down, HashSet<T> downLastFrame, HashSet<T> late, T item)
	{
		if (downLastFrame.Contains(item))
		{
			down.Remove(item);
		}
		else
		{
			late.Add(item);
		}
	}

	private IEnumerable<RenderTarget> WindowsWithId(uint windowId)
	{
		foreach (RenderTarget window in windows)
		{
			if (SDL.SDL_GetWindowID(window.WindowHandle) == windowId)
			{
				yield return window;
			}
		}
	}

	/// <summary>
	/// Saves the settings, closes the windows and stops SDL.
	/// </summary>
	public void Shutdown()
	{
		Settings.Config().Flush();
		AudioBatchFactory.Close();
		foreach (RenderTarget window in windows)
		{
			SDL.SDL_DestroyWindow(window.WindowHandle);
		}
		windows.Clear();
		SDL.SDL_Quit();
	}
}
