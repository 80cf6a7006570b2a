using System;

/// <summary>
/// One connected game controller: its SDL handle, its buttons this frame and last frame, and its
/// axes.
/// </summary>
public sealed class ControllerState
{
	public int Instance;

	public IntPtr Controller;

	public bool[] CurrentButtons = new bool[(int)ControllerButton.Count];

	public bool[] LastButtons = new bool[(int)ControllerButton.Count];

	public short[] Axises = new short[(int)ControllerAxis.Count];

	/// <summary>
	/// Read for a controller that is not connected: no handle, nothing pressed.
	/// </summary>
	public static readonly ControllerState Empty = new ControllerState { Instance = -1 };
}

/// <summary>
/// Controller buttons by their SDL number; Count is how many SDL knows.
/// </summary>
public enum ControllerButton : int
{
	Count = 21,
}

/// <summary>
/// Controller axes by their SDL number; Count is how many SDL knows.
/// </summary>
public enum ControllerAxis : int
{
	Count = 6,
}
