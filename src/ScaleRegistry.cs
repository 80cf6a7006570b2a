/// <summary>
/// Holds a default scale of 1 and a shared name-to-scale dictionary that starts empty.
/// </summary>
public static class ScaleRegistry
{
	public static readonly float DefaultScale = 1f;

	public static System.Collections.Generic.Dictionary<string, float> Scales = new System.Collections.Generic.Dictionary<string, float>();
}
