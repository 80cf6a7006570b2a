using System;

/// <summary>
/// An input frame. InputState reads the window bjz through the current frame; a pushed frame
/// starts as a copy of its parent bjy and is popped when disposed.
/// </summary>
public sealed class RenderFrame : IDisposable
{
	public readonly RenderFrame bjy;

	public RenderTarget bjz;

	/// <summary>
	/// Keys and typed text read as nothing.
	/// </summary>
	public bool bka;

	/// <summary>
	/// Mouse buttons and the double-click flag read as nothing.
	/// </summary>
	public bool bkb;

	/// <summary>
	/// The wheel reads as nothing.
	/// </summary>
	public bool bkc;

	/// <summary>
	/// The mouse position and motion read as far away and still.
	/// </summary>
	public bool bkd;

	/// <summary>
	/// From window pixels to world coordinates.
	/// </summary>
	public Matrix4 bke = Matrix4.Identity();

	public RenderFrame(RenderFrame parent, RenderTarget target)
	{
		bjy = parent;
		bjz = target;
		if (parent != null)
		{
			bka = parent.bka;
			bkb = parent.bkb;
			bkc = parent.bkc;
			bkd = parent.bkd;
			bke = parent.bke;
		}
	}

	public void Dispose()
	{
		InputState.PopState();
	}
}
