/// <summary>
/// A game window with its renderer and input state.
/// </summary>
public sealed class RenderTarget : IInteractiveTool
{
	public readonly nint WindowHandle;

	public readonly nint Renderer;

	private Vector2 cursorPosition;

	public bool IsMouseDown;

	public Vector2 MouseDownPosition;

	public float DpiScale = 1f;

	public Vector2 LastCursorPosition = new Vector2(-1f, -1f);

	public Vector2 WindowSize;

	public int DisplayIndex;

	/// <summary>
	/// The keys with a key-down event this frame, the keyboard's repeats included.
	/// </summary>
	public System.Collections.Generic.HashSet<Key> PressedKeys = new System.Collections.Generic.HashSet<Key>();

	/// <summary>
	/// The keys down now.
	/// </summary>
	public System.Collections.Generic.HashSet<Key> HeldKeys = new System.Collections.Generic.HashSet<Key>();

	/// <summary>
	/// The keys that were down last frame; one that is no longer in HeldKeys was released.
	/// </summary>
	public System.Collections.Generic.HashSet<Key> ReleasedKeys = new System.Collections.Generic.HashSet<Key>();

	/// <summary>
	/// The mouse buttons down now.
	/// </summary>
	public System.Collections.Generic.HashSet<MouseButton> PressedButtons = new System.Collections.Generic.HashSet<MouseButton>();

	/// <summary>
	/// The mouse buttons that were down last frame.
	/// </summary>
	public System.Collections.Generic.HashSet<MouseButton> ReleasedButtons = new System.Collections.Generic.HashSet<MouseButton>();

	public Time LastClickTime = Time.MinValue;

	public Vector2 ScreenPosition;

	public bool IsFullscreen;

	public System.Collections.Generic.List<char> TextInputBuffer = new System.Collections.Generic.List<char>();

	public bool IsCursorVisible;

	public RenderTarget(nint windowHandle, nint renderer)
	{
		WindowHandle = windowHandle;
		Renderer = renderer;
	}

	/// <summary>
	/// Always reports active.
	/// </summary>
	bool IInteractiveTool.IsActive()
	{
		return true;
	}

	public Vector2 CursorPosition => cursorPosition;

	public void SetCursorPosition(Vector2 position) => cursorPosition = position;

	public float CursorX() => CursorPosition.X;

	public float CursorY() => CursorPosition.Y;

	Index2 IInteractiveTool.GetHoveredCell() => CursorPosition.FlooredToInt();

	void IInteractiveTool.Refresh()
	{
		Presenter.SetSurfaceSize(this);
	}

	void IInteractiveTool.SetHighlight(Color color)
	{
		Presenter.ClearSurfaceColor(this, color);
	}

	void IInteractiveTool.Confirm()
	{
	}

	void IInteractiveTool.Cancel()
	{
	}

	public bool HasKeyboardFocus()
	{
		// True only when SDL reports this window as holding keyboard focus.
		return SDL2.SDL.SDL_GetKeyboardFocus() == WindowHandle;
	}

	public bool IsShown()
	{
		return (SDL2.SDL.SDL_GetWindowFlags(WindowHandle) & (uint)SDL2.SDL.SDL_WindowFlags.SDL_WINDOW_HIDDEN) == 0;

	}

	public bool IsFullscreenWindow()
	{
		// Also true in desktop fullscreen, whose flag includes this bit.
		return (SDL2.SDL.SDL_GetWindowFlags(WindowHandle) & (uint)SDL2.SDL.SDL_WindowFlags.SDL_WINDOW_FULLSCREEN) != 0;

	}

	public void SetFullscreen(bool fullscreen)
	{
		// FULLSCREEN_DESKTOP already contains the FULLSCREEN bit, so this requests desktop
		// fullscreen at the current desktop resolution rather than a mode change.
		SDL2.SDL.SDL_SetWindowFullscreen(WindowHandle, (uint)(fullscreen ? SDL2.SDL.SDL_WindowFlags.SDL_WINDOW_FULLSCREEN | SDL2.SDL.SDL_WindowFlags.SDL_WINDOW_FULLSCREEN_DESKTOP : 0));
	}

	/// <summary>
	/// Resizes the window to that many pixels; the world units follow at once.
	/// </summary>
	public void SetWindowSize(Index2 size)
	{
		SDL2.SDL.SDL_SetWindowSize(WindowHandle, size.X, size.Y);
		SetPixelSize(size.X, size.Y);
	}

	public void Show()
	{
		SDL2.SDL.SDL_ShowWindow(WindowHandle);
	}

	public void Hide()
	{
		SDL2.SDL.SDL_HideWindow(WindowHandle);
	}

	public void Raise()
	{
		SDL2.SDL.SDL_RaiseWindow(WindowHandle);
	}

	/// <summary>
	/// Returns the pixel size of the display holding the window, not an index.
	/// </summary>
	public Index2 GetDisplayIndexOfWindow()
	{
		return GetDisplaySize(SDL2.SDL.SDL_GetWindowDisplayIndex(WindowHandle));
	}

	public static Index2 GetDisplaySize(int displayIndex)
	{
		SDL2.SDL.SDL_DisplayMode mode;
		// On Mac the display's first listed mode is used instead of the desktop mode.
		if (AppEnvironment.CurrentPlatform == Platform.Mac)
		{
			SDL2.SDL.SDL_GetDisplayMode(displayIndex, 0, out mode);
		}
		else
		{
			SDL2.SDL.SDL_GetDesktopDisplayMode(displayIndex, out mode);
		}
		return new Index2(mode.w, mode.h);
	}

	/// <summary>
	/// The mouse motion this frame, in world units.
	/// </summary>
	public Vector2 MouseDelta;

	/// <summary>
	/// The wheel clicks this frame, up positive.
	/// </summary>
	public int WheelDelta;

	/// <summary>
	/// True in a frame in which a mouse button was double-clicked.
	/// </summary>
	public bool DoubleClicked;

	/// <summary>
	/// True in a frame in which the window's close button was used.
	/// </summary>
	public bool CloseRequested;

	/// <summary>
	/// Keys and buttons let go in the same frame they went down; they are let go at the start of
	/// the next frame instead.
	/// </summary>
	public System.Collections.Generic.HashSet<Key> LateKeyUps = new System.Collections.Generic.HashSet<Key>();

	public System.Collections.Generic.HashSet<MouseButton> LateButtonUps = new System.Collections.Generic.HashSet<MouseButton>();

	Vector2 IInteractiveTool.GetPosition()
	{
		return ScreenPosition;
	}

	/// <summary>
	/// The window is ReferenceWidth world units wide; DpiScale is its pixels per world unit.
	/// </summary>
	public void SetPixelSize(int width, int height)
	{
		DpiScale = width / InputState.ReferenceWidth;
		WindowSize = new Vector2(InputState.ReferenceWidth, height / DpiScale);
	}

	/// <summary>
	/// From window pixels, Y down, to world coordinates, Y up, with the height centred on
	/// ReferenceBottom as InputState.GetViewportBounds has it.
	/// </summary>
	public Matrix4 PixelToWorld()
	{
		return new Matrix4(1f / DpiScale, 0, 0, 0, 0, -1f / DpiScale, 0, 0.5f * (InputState.ReferenceBottom + WindowSize.Y), 0, 0, 1, 0, 0, 0, 0, 1);
	}

	/// <summary>
	/// Keys and buttons down now become last frame's; this frame's events, text, motion and wheel
	/// start empty.
	/// </summary>
	public void BeginInputFrame()
	{
		ReleasedKeys = new System.Collections.Generic.HashSet<Key>(HeldKeys);
		HeldKeys.ExceptWith(LateKeyUps);
		LateKeyUps.Clear();
		PressedKeys.Clear();
		ReleasedButtons = new System.Collections.Generic.HashSet<MouseButton>(PressedButtons);
		PressedButtons.ExceptWith(LateButtonUps);
		LateButtonUps.Clear();
		TextInputBuffer.Clear();
		MouseDelta = Vector2.Zero;
		WheelDelta = 0;
		DoubleClicked = false;
		CloseRequested = false;
	}

	/// <summary>
	/// The size in world units that the canvas draws into.
	/// </summary>
	public Vector2 GetSize()
	{
		return WindowSize;
	}

	public Vector2 GetContentSize()
	{
		return WindowSize;
	}

	public bool IsBackBuffer()
	{
		return true;
	}

	public void SetClearColor(Color color)
	{
		Presenter.ClearSurfaceColor(this, color);
	}

	public void Activate()
	{
		Presenter.SetSurfaceTarget(this, 0);
	}

	public void Clear()
	{
		Presenter.ClearSurface(this);
	}

	public void Bind()
	{
		Presenter.SetSurfaceSize(this);
	}
}
