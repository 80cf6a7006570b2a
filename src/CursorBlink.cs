/// <summary>
/// Handles rendering a steady blinking text cursor.
/// </summary>
public static class CursorBlink
{
	private static int blinkFrame;

	private static bool resetPending;

	public static void DrawCursor(Vector2 position, Vector2 size, Color color)
	{
		// With a 58-frame cycle, the cursor shows on frames 0 to 28 and hides on frames 29 to 57.
		var shouldRender = blinkFrame < 29;
		blinkFrame++;
		blinkFrame %= 58;
		if (shouldRender)
		{
			Canvas.FillRectAt(color, position, size);
		}
		// A reset applies after this frame's draw, so the next call begins a visible phase.
		if (resetPending)
		{
			blinkFrame = 0;
			resetPending = false;
		}
	}

	public static void ResetCursorBlink()
	{
		resetPending = true;
	}
}
