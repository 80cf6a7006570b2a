using System.Runtime.InteropServices;
using _ = Foundation._;

public static class Win32
{
    /// <summary>
    /// The buffer receives the active layout identifier as text; give it a capacity of at least 9
    /// characters, KL_NAMELENGTH.
    /// </summary>
    [DllImport("user32.dll")]
    public static extern long GetKeyboardLayoutName(System.Text.StringBuilder pwszKLID);

    /// <summary>
    /// The control mode that suits the keyboard: asked of Windows there, Qwerty elsewhere.
    /// </summary>
    public static KeyboardLayout SystemKeyboardLayout()
    {
        if (AppEnvironment.CurrentPlatform != Platform.Windows)
        {
            return KeyboardLayout.Qwerty;
        }
        System.Text.StringBuilder name = new System.Text.StringBuilder(9);
        GetKeyboardLayoutName(name);
        switch (name.ToString().ToUpperInvariant())
        {
            // German, Swiss German, Swiss French, Czech, Hungarian, Slovak, Slovenian, Croatian.
            case "00000407": case "00000807": case "0000100C": case "00000405": case "0000040E": case "0000041B": case "00000424": case "0000041A":
                return KeyboardLayout.Qwertz;
            // French and Belgian French.
            case "0000040C": case "0000080C": case "0001080C":
                return KeyboardLayout.Azerty;
            // United States-Dvorak, and its left- and right-hand forms.
            case "00010409": case "00030409": case "00040409":
                return KeyboardLayout.Dvorak;
            default:
                return KeyboardLayout.Qwerty;
        }
    }
}
