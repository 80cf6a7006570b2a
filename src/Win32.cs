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
}
