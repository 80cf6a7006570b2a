using System;

/// <summary>
/// An input frame. InputState reads the Window through the current frame; a pushed frame
/// starts as a copy of its Parent and is popped when disposed.
/// </summary>
public sealed class RenderFrame : IDisposable
{
	public readonly RenderFrame Parent;

	public RenderTarget Window;

	/// <summary>
	/// Keys and typed text read as nothing.
	/// </summary>
	public bool IgnoreKeys;

	/// <summary>
	/// Mouse buttons and the double-click flag read as nothing.
	/// </summary>
	public bool IgnoreMouseButtons;

	/// <summary>
	/// The wheel reads as nothing.
	/// </summary>
	public bool IgnoreWheel;

	/// <summary>
	/// The mouse position and motion read as far away and still.
	/// </summary>
	public bool IgnoreMousePosition;

	/// <summary>
	/// From window pixels to world coordinates.
	/// </summary>
	public Matrix4 PixelToWorld = Matrix4.Identity();

	public RenderFrame(RenderFrame parent, RenderTarget target)
	{
		Parent = parent;
		Window = target;
		if (parent != null)
		{
			IgnoreKeys = parent.IgnoreKeys;
			IgnoreMouseButtons = parent.IgnoreMouseButtons;
			IgnoreWheel = parent.IgnoreWheel;
			IgnoreMousePosition = parent.IgnoreMousePosition;
			PixelToWorld = parent.PixelToWorld;
		}
	}

	public void Dispose()
	{
		InputState.PopState();
	}
}
