/*
 * Declares managed mirrors of native SDL2 data for interop: sequential structs, fixed-size payload
 * structs, callback delegates, and explicit-layout unions that let one block of memory be read as
 * any of several event shapes. Nothing here has behavior, so correctness rests only on field
 * order, field types and the byte sizes the attributes force. SdlEventUnion and EventData place
 * every member at offset 0, so a reader checks the shared header first and then reads the member
 * that matches it. Padding fields and the Size-forced structs exist only to hold the byte offsets
 * of the fields after them.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SDL2
{
	public static partial class SDL
	{
		/// <summary>
		/// Every view starts at offset 0, so the struct is as large as its largest member, and
		/// writing one view overwrites the bytes of all the others.
		/// </summary>
		[StructLayout(LayoutKind.Explicit)]
		public struct EventData
		{
			[FieldOffset(0)]
			public QuitEvent Quit;

			[FieldOffset(0)]
			public WindowHandle Handle;

			[FieldOffset(0)]
			public DisplayEvent Display;

			[FieldOffset(0)]
			public WindowHandles Renderer;

			[FieldOffset(0)]
			public GestureEvent Gesture;

			[FieldOffset(0)]
			public ClipboardEvent Clipboard;

			[FieldOffset(0)]
			public NativeHandles Native;

			[FieldOffset(0)]
			public DisplayHandles Surface;

			[FieldOffset(0)]
			public SurfaceHandles SurfacePair;
		}

		/// <summary>
		/// Unlike HintCallback and SDL_AudioCallback, this delegate carries no
		/// UnmanagedFunctionPointer attribute, so no calling convention is set on it here.
		/// </summary>
		public delegate int IndexedCallback(int result, IntPtr[] args);

		public struct KeyEventInfo
		{
			public byte Kind;

			public SizedValue Extra;

			/// <summary>
			/// Size = 12 makes this struct take 12 bytes, though it names only one 4-byte int; the
			/// other 8 bytes can be reached only by offset from Value.
			/// </summary>
			[StructLayout(LayoutKind.Sequential, Size = 12)]
			[UnsafeValueType]
			public struct SizedValue
			{
				public int Value;
			}
		}

		public struct ButtonEvent
		{
			public CommonEventHeader Header;

			public uint Timestamp;

			public int Code;

			public byte Pressed;

			public byte Repeat;

			/// <summary>
			/// The two padding bytes after Pressed and Repeat round the group of one-byte fields up
			/// to 4 bytes, keeping the struct's size a multiple of its int alignment.
			/// </summary>
			private byte padding1;

			private byte padding2;
		}

		public struct MouseButtonEvent
		{
			public CommonEventHeader Header;

			public uint Timestamp;

			public uint WindowId;

			public byte Button;

			public byte Clicks;

			/// <summary>
			/// The padding after Button and Clicks makes a 4-byte group, so Keysym starts on a
			/// 4-byte boundary.
			/// </summary>
			private byte padding1;

			private byte padding2;

			public KeyboardState Keysym;
		}

		public struct SensorEvent
		{
			public uint Kind;

			public uint Time;

			/// <summary>
			/// Under sequential layout each long is aligned to 8 bytes; Kind and Time together fill
			/// exactly 8, so no gap comes before DeviceId.
			/// </summary>
			public long DeviceId;

			public long FingerId;

			public uint Index;

			public float X;

			public float Y;

			public float Pressure;
		}

		/// <summary>
		/// The Cdecl convention must match the native caller. As with any delegate handed to native
		/// code, the instance must stay referenced for as long as native code can call it.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		public delegate uint HintCallback(uint interval, IntPtr param);

		private struct PendingItem
		{
			public StateInfo Status;

			public int Count;

			public IntPtr Handle;
		}

		public struct MessageBoxData
		{
			public WindowRef Parent;

			public IntPtr WindowHandle;

			public string Title;

			public string Message;

			public int ButtonCount;

			/// <summary>
			/// Nothing in this struct ties ButtonCount to Buttons.Length; each is set on its own.
			/// </summary>
			public MessageBoxButton[] Buttons;

			public SDL_MessageBoxColorScheme? ColorScheme;
		}

		public struct GamepadEvent
		{
			public ushort Type;

			public KeyEventInfo Device;

			public uint Timestamp;

			public ushort Instance;

			public ushort Status;

			public ushort Flags;

			public GamepadAxisPayload Axis;

			public GamepadSensorPayload Sensor;

			public GamepadTouchpadPayload Touchpad;

			public GamepadRemapPayload Remap;

			public GamepadHatPayload Hat;

			public GamepadButtonPayload Button;

			/// <summary>
			/// Each payload below is forced to 6 bytes around a 2-byte value, so each of the six
			/// payload fields in GamepadEvent takes 6 bytes, whichever one is meaningful.
			/// </summary>
			[StructLayout(LayoutKind.Sequential, Size = 6)]
			[UnsafeValueType]
			public struct GamepadHatPayload
			{
				public ushort Value;
			}

			[StructLayout(LayoutKind.Sequential, Size = 6)]
			[UnsafeValueType]
			public struct GamepadAxisPayload
			{
				public ushort Value;
			}

			[StructLayout(LayoutKind.Sequential, Size = 6)]
			[UnsafeValueType]
			public struct GamepadSensorPayload
			{
				public ushort Value;
			}

			[StructLayout(LayoutKind.Sequential, Size = 6)]
			[UnsafeValueType]
			public struct GamepadRemapPayload
			{
				public short Value;
			}

			[StructLayout(LayoutKind.Sequential, Size = 6)]
			[UnsafeValueType]
			public struct GamepadTouchpadPayload
			{
				public short Value;
			}

			[StructLayout(LayoutKind.Sequential, Size = 6)]
			[UnsafeValueType]
			public struct GamepadButtonPayload
			{
				public short Value;
			}
		}

		public struct WindowEvent
		{
			public CommonEventHeader Header;

			public uint Timestamp;

			public uint WindowId;

			public WindowEventData Data;

			/// <summary>
			/// These are private and declared only to take up space, so they are never set and stay
			/// zero in a default value.
			/// </summary>
			private byte padding1;

			private byte padding2;

			private byte padding3;

			public int Width;

			public int Height;
		}

		public struct JoystickBallEvent
		{
			public ushort Type;

			public KeyEventInfo Device;

			public uint Timestamp;

			public ushort Hat;

			public ushort Status;

			public ushort Flags;

			public short AxisX;

			public short AxisY;

			public ushort Minimum;

			public ushort Maximum;

			public ushort Count;

			public ushort Value;
		}

		public struct NativeHandles
		{
			public IntPtr Texture;

			public IntPtr Renderer;

			public IntPtr Window;
		}

		/// <summary>
		/// Code, Data and Scroll share offset 4, so writing one overwrites the others, and they
		/// overlap any part of Info that lies past its first four bytes.
		/// </summary>
		[StructLayout(LayoutKind.Explicit)]
		public struct PointerUnion
		{
			[FieldOffset(0)]
			public PointerInfo Info;

			[FieldOffset(4)]
			public int Code;

			[FieldOffset(4)]
			public int Data;

			[FieldOffset(4)]
			public ScrollInfo Scroll;
		}

		public struct RendererInfo
		{
			public uint Flags;

			public IntPtr Format;

			public byte Access;

			public byte Blend;

			public uint Width;

			public uint Height;

			public uint Pitch;

			public uint Depth;

			public byte ScaleMode;

			public byte Modulate;

			public byte Red;

			public byte Green;

			public byte Blue;

			public byte Alpha;

			public byte Rx;

			public byte Ry;

			public int Offset;

			public IntPtr Handle;
		}

		public struct KeyboardEvent
		{
			public CommonEventHeader Header;

			public uint Timestamp;

			public int Keycode;

			public byte Pressed;

			public byte Repeat;

			private byte padding1;

			private byte padding2;
		}

		public struct TextInputEvent
		{
			public CommonEventHeader Header;

			public uint Timestamp;

			public IntPtr Pointer;
		}

		public struct DisplayHandles
		{
			public IntPtr Left;

			public IntPtr Right;
		}

		public struct WindowHandles
		{
			public IntPtr Window;

			public IntPtr Renderer;

			public IntPtr Context;
		}

		public struct AudioDeviceEvent
		{
			public CommonEventHeader Header;

			public uint Timestamp;

			public int Device;

			public byte Direction;

			private byte padding1;

			private byte padding2;

			private byte padding3;

			/// <summary>
			/// After the one-byte Direction, three padding bytes align Delta, and padding4 pads the
			/// 2-byte Delta out to a full 4 bytes.
			/// </summary>
			public short Delta;

			private ushort padding4;
		}

		public struct TextureInfo
		{
			public uint Format;

			public uint Access;

			public uint Width;

			public int Height;

			public IntPtr Texture;

			public IntPtr Pointer;
		}

		public struct DropEvent
		{
			public CommonEventHeader Header;

			public uint Timestamp;

			public uint WindowId;

			public uint Touch;

			public int X;

			public int Y;

			public uint Flags;
		}

		public struct MessageEvent
		{
			public CommonEventHeader Header;

			public uint Timestamp;

			public uint WindowId;

			public MessageBuffer Text;

			public int Start;

			public int Length;

			/// <summary>
			/// Size = 32 reserves 32 bytes inline, but only the first is named as Buffer; the rest
			/// can be reached only by offset from it.
			/// </summary>
			[StructLayout(LayoutKind.Sequential, Size = 32)]
			[UnsafeValueType]
			public struct MessageBuffer
			{
				public byte Buffer;
			}
		}

		public struct ClipboardEvent
		{
			public IntPtr Data;

			public uint Format;

			public uint Length;

			public uint Flags;
		}

		public struct ControllerAxisEvent
		{
			public ushort Type;

			public KeyEventInfo Device;

			public uint Timestamp;

			public ushort Instance;

			public ushort Axis;

			public ushort Button;

			public ushort Status;

			public short X;

			public short Y;

			public ushort Left;

			public ushort Top;

			public ushort Right;

			public ushort Bottom;

			public ushort Pressure;
		}

		public struct WindowHandle
		{
			public IntPtr Handle;
		}

		public struct SensorState
		{
			public uint Kind;

			public uint Timestamp;

			public long DeviceId;

			public long FingerId;

			public float X;

			public float Y;

			public float Dx;

			public float Dy;

			public float Pressure;
		}

		public struct FingerState
		{
			public long Id;

			public float Angle;

			public float Radius;

			public float Strength;
		}

		public struct TouchEvent
		{
			public CommonEventHeader Header;

			public uint Timestamp;

			public uint WindowId;

			public uint Touch;

			public byte Pressed;

			private byte padding1;

			private byte padding2;

			private byte padding3;

			public int Left;

			public int Top;

			public int Right;

			public int Bottom;
		}

		public struct ResizeEvent
		{
			public CommonEventHeader Header;

			public uint Timestamp;

			public int Code;

			public byte Flag;

			public byte Mode;

			private byte padding1;

			private byte padding2;
		}

		public struct SurfaceHandles
		{
			public IntPtr Handle;

			public IntPtr Context;
		}

		public struct KeyboardState
		{
			public KeysymInfo Keysym;

			public Key Key;

			public ModifierInfo Modifiers;

			public uint Window;
		}

		public struct TouchFingerEvent
		{
			public uint Kind;

			public uint Timestamp;

			public long DeviceId;

			public float X;

			public float Y;

			public float Dx;

			public float Dy;

			public ushort Touches;

			public ushort Pressure;
		}

		public struct Point2
		{
			public int Width;

			public int Height;
		}

		/// <summary>
		/// Read Common first to learn which member holds meaningful data; every other member reads
		/// the same bytes by its own declared type. Wheel, for example, reads them as an
		/// AudioDeviceEvent.
		/// </summary>
		[StructLayout(LayoutKind.Explicit)]
		public struct SdlEventUnion
		{
			[FieldOffset(0)]
			public CommonEventHeader Common;

			[FieldOffset(0)]
			public WindowEvent Window;

			[FieldOffset(0)]
			public MouseButtonEvent Mouse;

			[FieldOffset(0)]
			public MessageEvent Message;

			[FieldOffset(0)]
			public AudioEvent Audio;

			[FieldOffset(0)]
			public TouchEvent Touch;

			[FieldOffset(0)]
			public TextEditEvent Text;

			[FieldOffset(0)]
			public DropEvent Drop;

			[FieldOffset(0)]
			public GyroEvent Gyro;

			[FieldOffset(0)]
			public JoystickEvent Joystick;

			[FieldOffset(0)]
			public ResizeEvent Resize;

			[FieldOffset(0)]
			public ButtonEvent ButtonState;

			[FieldOffset(0)]
			public RenderEvent Render;

			[FieldOffset(0)]
			public AudioDeviceEvent Wheel;

			[FieldOffset(0)]
			public KeyboardEvent Keyboard;

			[FieldOffset(0)]
			public ClipboardPayload Clipboard;

			[FieldOffset(0)]
			public DeviceEvent Device;

			[FieldOffset(0)]
			public FingerEvent Finger;

			[FieldOffset(0)]
			public TextureInfo Display;

			[FieldOffset(0)]
			public TextInputEvent TextInput;

			[FieldOffset(0)]
			public SensorState Motion;

			[FieldOffset(0)]
			public TouchFingerEvent Touchpad;

			[FieldOffset(0)]
			public SensorEvent Sensor;

			[FieldOffset(0)]
			public GameControllerEvent Game;
		}

		/// <summary>
		/// Native code calls this with the stream pointer and its length in bytes, and the callback
		/// fills that buffer.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		public delegate void SDL_AudioCallback(IntPtr userdata, IntPtr stream, int len);

		/// <summary>
		/// The callback field is marshaled as a function pointer, so the delegate assigned to it
		/// must be kept alive while audio can still play.
		/// </summary>
		public struct SDL_AudioSpec
		{
			public int freq;

			public ushort format;

			public byte channels;

			public byte silence;

			public ushort samples;

			public uint size;

			public SDL_AudioCallback callback;

			public IntPtr userdata;
		}

		public struct SDL_MessageBoxColor
		{
			public byte r;

			public byte g;

			public byte b;
		}

		public struct SDL_MessageBoxColorScheme
		{
			/// <summary>
			/// ByValArray with SizeConst 5 marshals the array as five inline 3-byte colors, 15
			/// bytes in all, so the managed array must hold exactly five entries.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 5, ArraySubType = UnmanagedType.Struct)]
			public SDL_MessageBoxColor[] colors;
		}

		public struct SDL_Rect
		{
			public int x;

			public int y;

			public int w;

			public int h;
		}

		public struct SDL_Surface
		{
			public uint flags;

			public IntPtr format;

			public int w;

			public int h;

			/// <summary>
			/// pitch counts bytes per row, and it can exceed w times the bytes per pixel because
			/// rows may be padded; row y starts at pixels + y * pitch.
			/// </summary>
			public int pitch;

			public IntPtr pixels;

			public IntPtr userdata;

			public int locked;

			public IntPtr lock_data;

			public SDL_Rect clip_rect;

			public IntPtr map;

			public int refcount;
		}

		public struct SDL_version
		{
			public byte major;

			public byte minor;

			public byte patch;
		}
	}
}
