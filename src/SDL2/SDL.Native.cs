/*
 * Declares the managed side of the SDL2 calls the game makes: constants and flag enums to pass in,
 * structs that mirror SDL's C event records byte for byte, and cdecl P/Invoke entries.
 * SDL_PollEvent fills an SDL_Event, whose type field tells which overlaid view to read. String
 * results come back as pointers that small wrappers copy into managed strings. An audio device is
 * opened, then unpaused, and locked around data shared with SDL's audio thread.
 */
using System;
using System.Runtime.InteropServices;

namespace SDL2
{
	/// <summary>
	/// The SDL2 functions, enums and event structs that the game calls. The library name is mapped
	/// to the system's SDL2 by the resolver that Program installs.
	/// </summary>
	public static partial class SDL
	{
		/// <summary>
		/// The resolver in Program compares import names with this constant, so every DllImport
		/// here must use it; off Linux the runtime's default search finds the library.
		/// </summary>
		public const string nativeLibName = "SDL2";

		/// <summary>
		/// These are ORed together into SDL_Init's flags.
		/// </summary>
		public const uint SDL_INIT_AUDIO = 0x00000010;
		public const uint SDL_INIT_VIDEO = 0x00000020;
		public const uint SDL_INIT_GAMECONTROLLER = 0x00002000;
		/// <summary>
		/// ORing a display index into this value asks SDL to center the window on that display, as
		/// SDL_WINDOWPOS_CENTERED_DISPLAY does in C.
		/// </summary>
		public const int SDL_WINDOWPOS_CENTERED_DISPLAY_MASK = 0x2FFF0000;
		public const ushort AUDIO_S16SYS = 0x8010;
		public const string SDL_HINT_RENDER_VSYNC = "SDL_RENDER_VSYNC";

		[Flags]
		public enum SDL_WindowFlags : uint
		{
			SDL_WINDOW_FULLSCREEN = 0x00000001,
			SDL_WINDOW_SHOWN = 0x00000004,
			SDL_WINDOW_HIDDEN = 0x00000008,
			SDL_WINDOW_RESIZABLE = 0x00000020,
			/// <summary>
			/// This value includes the SDL_WINDOW_FULLSCREEN bit, so a test for that bit alone is
			/// also true in desktop fullscreen.
			/// </summary>
			SDL_WINDOW_FULLSCREEN_DESKTOP = 0x00001001,
		}

		/// <summary>
		/// Only the types the game handles are named; SDL_PollEvent can still deliver other values,
		/// which match none of these members.
		/// </summary>
		public enum SDL_EventType : uint
		{
			SDL_QUIT = 0x100,
			SDL_WINDOWEVENT = 0x200,
			SDL_KEYDOWN = 0x300,
			SDL_KEYUP = 0x301,
			SDL_TEXTINPUT = 0x303,
			SDL_MOUSEMOTION = 0x400,
			SDL_MOUSEBUTTONDOWN = 0x401,
			SDL_MOUSEBUTTONUP = 0x402,
			SDL_MOUSEWHEEL = 0x403,
			SDL_CONTROLLERAXISMOTION = 0x650,
			SDL_CONTROLLERBUTTONDOWN = 0x651,
			SDL_CONTROLLERBUTTONUP = 0x652,
			SDL_CONTROLLERDEVICEADDED = 0x653,
			SDL_CONTROLLERDEVICEREMOVED = 0x654,
		}

		/// <summary>
		/// For MOVED and SIZE_CHANGED, SDL puts the new position or size in data1 and data2.
		/// </summary>
		public enum SDL_WindowEventID : byte
		{
			SDL_WINDOWEVENT_MOVED = 4,
			SDL_WINDOWEVENT_SIZE_CHANGED = 6,
			SDL_WINDOWEVENT_CLOSE = 14,
		}

		public struct SDL_DisplayMode
		{
			public uint format;
			public int w;
			public int h;
			public int refresh_rate;
			public IntPtr driverdata;
		}

		public struct SDL_WindowEvent
		{
			public SDL_EventType type;
			public uint timestamp;
			public uint windowID;
			public SDL_WindowEventID windowEvent;
			/// <summary>
			/// These three bytes keep data1 at byte 16, as in SDL's layout: 4 + 4 + 4 + 1 + 3.
			/// </summary>
			private byte padding1;
			private byte padding2;
			private byte padding3;
			public int data1;
			public int data2;
		}

		public struct SDL_KeyboardEvent
		{
			public SDL_EventType type;
			public uint timestamp;
			public uint windowID;
			public byte state;
			public byte repeat;
			private byte padding2;
			private byte padding3;
			/// <summary>
			/// scancode, sym, mod and unused are SDL's keysym record laid inline, starting at byte
			/// 16.
			/// </summary>
			public int scancode;
			public int sym;
			public ushort mod;
			public uint unused;
		}

		public unsafe struct SDL_TextInputEvent
		{
			public SDL_EventType type;
			public uint timestamp;
			public uint windowID;
			/// <summary>
			/// Up to 32 bytes of UTF-8 ending at the first zero byte; reading it needs unsafe code.
			/// </summary>
			public fixed byte text[32];
		}

		public struct SDL_MouseMotionEvent
		{
			public SDL_EventType type;
			public uint timestamp;
			public uint windowID;
			public uint which;
			/// <summary>
			/// A bitmask of the buttons held during the motion; xrel and yrel are the movement
			/// since the previous motion event.
			/// </summary>
			public uint state;
			public int x;
			public int y;
			public int xrel;
			public int yrel;
		}

		public struct SDL_MouseButtonEvent
		{
			public SDL_EventType type;
			public uint timestamp;
			public uint windowID;
			public uint which;
			public byte button;
			public byte state;
			/// <summary>
			/// Clicks in a row: 1 for a single click, 2 for a double.
			/// </summary>
			public byte clicks;
			private byte padding1;
			public int x;
			public int y;
		}

		public struct SDL_MouseWheelEvent
		{
			public SDL_EventType type;
			public uint timestamp;
			public uint windowID;
			public uint which;
			public int x;
			public int y;
		}

		public struct SDL_ControllerDeviceEvent
		{
			public SDL_EventType type;
			public uint timestamp;
			/// <summary>
			/// For DEVICEADDED this is the joystick device index to pass to SDL_GameControllerOpen;
			/// for DEVICEREMOVED it is the instance id, which SDL_JoystickInstanceID returns for an
			/// opened controller.
			/// </summary>
			public int which;
		}

		public struct SDL_ControllerAxisEvent
		{
			public SDL_EventType type;
			public uint timestamp;
			public int which;
			public byte axis;
			private byte padding1;
			private byte padding2;
			private byte padding3;
			/// <summary>
			/// Ranges from -32768 to 32767; the padding bytes place it at byte 16.
			/// </summary>
			public short axisValue;
		}

		public struct SDL_ControllerButtonEvent
		{
			public SDL_EventType type;
			public uint timestamp;
			public int which;
			public byte button;
			/// <summary>
			/// 1 when pressed, 0 when released.
			/// </summary>
			public byte state;
		}

		/// <summary>
		/// SDL's 56-byte event union; type tells which view holds the event.
		/// </summary>
		[StructLayout(LayoutKind.Explicit, Size = 56)]
		public struct SDL_Event
		{
			/// <summary>
			/// Every view starts at offset 0 over the same bytes, so only the view matching type
			/// holds meaningful values; the fixed Size of 56 keeps the struct as large as the event
			/// SDL writes, though no view here covers all 56 bytes.
			/// </summary>
			[FieldOffset(0)] public SDL_EventType type;
			[FieldOffset(0)] public SDL_WindowEvent window;
			[FieldOffset(0)] public SDL_KeyboardEvent key;
			[FieldOffset(0)] public SDL_TextInputEvent text;
			[FieldOffset(0)] public SDL_MouseMotionEvent motion;
			[FieldOffset(0)] public SDL_MouseButtonEvent button;
			[FieldOffset(0)] public SDL_MouseWheelEvent wheel;
			[FieldOffset(0)] public SDL_ControllerDeviceEvent cdevice;
			[FieldOffset(0)] public SDL_ControllerAxisEvent caxis;
			[FieldOffset(0)] public SDL_ControllerButtonEvent cbutton;
		}

		/// <summary>
		/// Returns 0 on success and a negative value on failure, after which SDL_GetError describes
		/// the cause.
		/// </summary>
		[DllImport(nativeLibName, CallingConvention = CallingConvention.Cdecl)]
		public static extern int SDL_Init(uint flags);

		[DllImport(nativeLibName, CallingConvention = CallingConvention.Cdecl)]
		public static extern void SDL_Quit();

		[DllImport(nativeLibName, EntryPoint = "SDL_GetError", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr INTERNAL_SDL_GetError();

		public static string SDL_GetError()
		{
			// SDL keeps ownership of the returned buffer, so it is copied here and never freed.
			return Marshal.PtrToStringUTF8(INTERNAL_SDL_GetError());
		}

		/// <summary>
		/// Returns IntPtr.Zero when the window cannot be created.
		/// </summary>
		[DllImport(nativeLibName, CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr SDL_CreateWindow([MarshalAs(UnmanagedType.LPUTF8Str)] string title, int x, int y, int w, int h, SDL_WindowFlags flags);

		[DllImport(nativeLibName, CallingConvention = CallingConvention.Cdecl)]
		public static extern void SDL_DestroyWindow(IntPtr window);

		[DllImport(nativeLibName, CallingConvention = CallingConvention.Cdecl)]
		public static extern uint SDL_GetWindowID(IntPtr window);

		[DllImport(nativeLibName, CallingConvention = CallingConvention.Cdecl)]
		public static extern uint SDL_GetWindowFlags(IntPtr window);

		/// <summary>
		/// Flags 0 returns to windowed mode; otherwise pass SDL_WINDOW_FULLSCREEN or
		/// SDL_WINDOW_FULLSCREEN_DESKTOP.
		/// </summary>
		[DllImport(nativeLibName, CallingConvention = CallingConvention.Cdecl)]
		public static extern int SDL_SetWindowFullscreen(IntPtr window, uint flags);

		[DllImport(nativeLibName, CallingConvention = CallingConvention.Cdecl)]
		public static extern void SDL_GetWindowSize(IntPtr window, out int w, out int h);

		[DllImport(nativeLibName, CallingConvention = CallingConvention.Cdecl)]
		public static extern void SDL_SetWindowSize(IntPtr window, int w, int h);

		[DllImport(nativeLibName, CallingConvention = CallingConvention.Cdecl)]
		public static extern void SDL_ShowWindow(IntPtr window);

		[DllImport(nativeLibName, CallingConvention = CallingConvention.Cdecl)]
		public static extern void SDL_HideWindow(IntPtr window);

		[DllImport(nativeLibName, CallingConvention = CallingConvention.Cdecl)]
		public static extern void SDL_RaiseWindow(IntPtr window);

		[DllImport(nativeLibName, CallingConvention = CallingConvention.Cdecl)]
		public static extern int SDL_GetWindowDisplayIndex(IntPtr window);

		[DllImport(nativeLibName, CallingConvention = CallingConvention.Cdecl)]
		public static extern int SDL_GetNumDisplayModes(int displayIndex);

		[DllImport(nativeLibName, CallingConvention = CallingConvention.Cdecl)]
		public static extern int SDL_GetDisplayMode(int displayIndex, int modeIndex, out SDL_DisplayMode mode);

		[DllImport(nativeLibName, CallingConvention = CallingConvention.Cdecl)]
		public static extern int SDL_GetDesktopDisplayMode(int displayIndex, out SDL_DisplayMode mode);

		[DllImport(nativeLibName, CallingConvention = CallingConvention.Cdecl)]
		public static extern int SDL_SetHint([MarshalAs(UnmanagedType.LPUTF8Str)] string name, [MarshalAs(UnmanagedType.LPUTF8Str)] string value);

		[DllImport(nativeLibName, CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr SDL_GetKeyboardFocus();

		[DllImport(nativeLibName, CallingConvention = CallingConvention.Cdecl)]
		public static extern void SDL_StartTextInput();

		/// <summary>
		/// Returns 1 when it moved an event from the queue into e and 0 when the queue was empty,
		/// so callers loop until it returns 0.
		/// </summary>
		[DllImport(nativeLibName, CallingConvention = CallingConvention.Cdecl)]
		public static extern int SDL_PollEvent(out SDL_Event e);

		[DllImport(nativeLibName, CallingConvention = CallingConvention.Cdecl)]
		public static extern int SDL_PushEvent(ref SDL_Event e);

		[DllImport(nativeLibName, CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr SDL_GameControllerOpen(int joystickIndex);

		[DllImport(nativeLibName, CallingConvention = CallingConvention.Cdecl)]
		public static extern void SDL_GameControllerClose(IntPtr gamecontroller);

		[DllImport(nativeLibName, EntryPoint = "SDL_GameControllerName", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr INTERNAL_SDL_GameControllerName(IntPtr gamecontroller);

		public static string SDL_GameControllerName(IntPtr gamecontroller)
		{
			// A null pointer, given when SDL has no name, becomes an empty string rather than
			// null.
			return Marshal.PtrToStringUTF8(INTERNAL_SDL_GameControllerName(gamecontroller)) ?? string.Empty;
		}

		[DllImport(nativeLibName, CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr SDL_GameControllerGetJoystick(IntPtr gamecontroller);

		[DllImport(nativeLibName, CallingConvention = CallingConvention.Cdecl)]
		public static extern int SDL_JoystickInstanceID(IntPtr joystick);

		/// <summary>
		/// IntPtr.Zero for device opens the default output; the result is 0 on failure, and
		/// obtained may differ from desired as far as allowed_changes permits.
		/// </summary>
		[DllImport(nativeLibName, CallingConvention = CallingConvention.Cdecl)]
		public static extern uint SDL_OpenAudioDevice(IntPtr device, int iscapture, ref SDL_AudioSpec desired, out SDL_AudioSpec obtained, int allowed_changes);

		[DllImport(nativeLibName, CallingConvention = CallingConvention.Cdecl)]
		public static extern void SDL_CloseAudioDevice(uint dev);

		/// <summary>
		/// A newly opened device starts paused; pause_on 0 starts playback.
		/// </summary>
		[DllImport(nativeLibName, CallingConvention = CallingConvention.Cdecl)]
		public static extern void SDL_PauseAudioDevice(uint dev, int pause_on);

		/// <summary>
		/// While the device is locked, SDL's audio callback does not run, so data it reads is not
		/// seen half-updated.
		/// </summary>
		[DllImport(nativeLibName, CallingConvention = CallingConvention.Cdecl)]
		public static extern void SDL_LockAudioDevice(uint dev);

		[DllImport(nativeLibName, CallingConvention = CallingConvention.Cdecl)]
		public static extern void SDL_UnlockAudioDevice(uint dev);

		/// <summary>
		/// Needs a current OpenGL context; a function name it does not know gives IntPtr.Zero.
		/// </summary>
		[DllImport(nativeLibName, CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr SDL_GL_GetProcAddress([MarshalAs(UnmanagedType.LPUTF8Str)] string proc);
	
		// The views of SDL.cs's event unions name these; nothing reads their contents.
		public struct CommonEventHeader { }
		public struct QuitEvent { }
		public struct DisplayEvent { }
		public struct GestureEvent { }
		public struct AudioEvent { }
		public struct TextEditEvent { }
		public struct GyroEvent { }
		public struct JoystickEvent { }
		public struct RenderEvent { }
		public struct ClipboardPayload { }
		public struct DeviceEvent { }
		public struct FingerEvent { }
		public struct GameControllerEvent { }
		public struct WindowEventData { }
		public struct KeysymInfo { }
		public struct ModifierInfo { }
		public struct PointerInfo { }
		public struct ScrollInfo { }
		public struct StateInfo { }
		public struct WindowRef { }
		public struct MessageBoxButton { }
	}
}
