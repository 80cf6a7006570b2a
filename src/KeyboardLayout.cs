/// <summary>
/// The keyboard layouts the puzzle screen has instruction keys for.
/// </summary>
public enum KeyboardLayout : int
{
	Qwerty = 0,
	Qwertz = 1,
	Azerty = 2,
	Dvorak = 3,
	Colemak = 4,
	Numpad = 5,
}
