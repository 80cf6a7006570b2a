/// <summary>
/// Keys by their SDL keycode, so a key event's symbol casts straight to a Key. ANY_ENTER matches
/// either enter key and is never sent by SDL.
/// </summary>
public enum Key : int
{
	ANY_ENTER = -1,
	BACKSPACE = 8,
	RETURN = 13,
	ESCAPE = 27,
	SPACE = 32,
	QUOTE = 39,
	COMMA = 44,
	PERIOD = 46,
	SEMICOLON = 59,
	a = 97,
	c = 99,
	d = 100,
	e = 101,
	f = 102,
	h = 104,
	j = 106,
	k = 107,
	l = 108,
	n = 110,
	o = 111,
	p = 112,
	q = 113,
	r = 114,
	s = 115,
	t = 116,
	u = 117,
	v = 118,
	w = 119,
	x = 120,
	z = 122,
	DELETE = 127,
	F2 = 0x4000003B,
	F11 = 0x40000044,
	F12 = 0x40000045,
	HOME = 0x4000004A,
	END = 0x4000004D,
	RIGHT = 0x4000004F,
	LEFT = 0x40000050,
	DOWN = 0x40000051,
	UP = 0x40000052,
	KP_MINUS = 0x40000056,
	KP_PLUS = 0x40000057,
	KP_ENTER = 0x40000058,
	KP_1 = 0x40000059,
	KP_2 = 0x4000005A,
	KP_3 = 0x4000005B,
	KP_4 = 0x4000005C,
	KP_5 = 0x4000005D,
	KP_6 = 0x4000005E,
	KP_7 = 0x4000005F,
	KP_8 = 0x40000060,
	KP_9 = 0x40000061,
	KP_0 = 0x40000062,
	LCTRL = 0x400000E0,
	LSHIFT = 0x400000E1,
	LALT = 0x400000E2,
	LGUI = 0x400000E3,
	RCTRL = 0x400000E4,
	RSHIFT = 0x400000E5,
	RALT = 0x400000E6,
	RGUI = 0x400000E7,
}

/// <summary>
/// Mouse buttons by their SDL button number.
/// </summary>
public enum MouseButton : int
{
	LeftButton = 1,
	MiddleButton = 2,
	Right = 3,
}

/// <summary>
/// The modifier keys held, as flags.
/// </summary>
[System.Flags]
public enum InputDevice : int
{
	Shift = 1,
	Control = 2,
	ControlShift = 3,
	Alt = 4,
}
