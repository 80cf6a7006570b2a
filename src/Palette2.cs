public static class Palette2
{
	/// <summary>
	/// Combining one element yields it unchanged, and CacheDirectory sits beneath it.
	/// </summary>
	public static readonly string DataDirectory = System.IO.Path.Combine(new string[]{ StringTable.dab(-320523309)
});

	public static readonly string CacheDirectory = System.IO.Path.Combine(DataDirectory, StringTable.dab(-320523816));

	/// <summary>
	/// Textures, fonts, sounds and texts are read from here.
	/// </summary>
	public static readonly string ContentDirectory = "Content";

	public static readonly float DefaultScale = 0.5f;

	public static readonly Color GhostColor = Color.White.WithAlpha(0.15f);

	/// <summary>
	/// The time column of the developer console.
	/// </summary>
	public static readonly Color ConsoleTimeColor = Color.Gray(128);

	/// <summary>
	/// Laid over what the mouse is on.
	/// </summary>
	public static readonly Color ButtonHoverShade = Color.White.WithAlpha(0.12f);
}
