using System;

/// <summary>
/// A list that scrolls inside a rectangle: scrollPosition is how far its rows are moved up, from
/// 0 to the largest the caller sets.
/// </summary>
public sealed class ScrollState
{
	public float scrollPosition;

	private float scrollMax;

	private bool autoScroll;

	private bool scrollToEnd;

	private Bounds2 area;

	/// <summary>
	/// Starts the list's scope: the drawing is clipped to the area, and the mouse reaches the rows
	/// only inside it. The wheel moves the list by wheelStep per click and the arrows, drawn
	/// arrowOffset from the area's right edge, by arrowStep per frame they are held; negative
	/// steps scroll toward the top as the wheel and the up arrow go up.
	/// </summary>
	public ScrollScope Begin(float timeDelta, Vector2 position, Index2 size, int arrowOffset, int wheelStep, int arrowStep, Texture upArrow, Texture downArrow)
	{
		area = Bounds2.WithSize(position, size.ToVector2());
		Vector2 mouse = InputState.GetMouseWorldPosition();
		Bounds2 up = Bounds2.WithSize(new Vector2(area.Max.X + arrowOffset - upArrow.GetWidth() / 2, area.Max.Y - upArrow.GetHeight() - 2), upArrow.Size);
		Bounds2 down = Bounds2.WithSize(new Vector2(area.Max.X + arrowOffset - downArrow.GetWidth() / 2, area.Min.Y + 2), downArrow.Size);
		Canvas.DrawTexture(upArrow, scrollPosition > 0 ? Color.White : Color.Gray(60), up.Min);
		Canvas.DrawTexture(downArrow, scrollPosition < scrollMax ? Color.White : Color.Gray(60), down.Min);
		if (area.Contains(mouse))
		{
			scrollPosition += InputState.GetMouseWheel() * wheelStep;
		}
		if (InputState.IsMouseButtonHeld(MouseButton.LeftButton) && up.Contains(mouse))
		{
			scrollPosition += arrowStep;
		}
		if (InputState.IsMouseButtonHeld(MouseButton.LeftButton) && down.Contains(mouse))
		{
			scrollPosition -= arrowStep;
		}
		return new ScrollScope(this, area.Contains(mouse) && !up.Contains(mouse) && !down.Contains(mouse));
	}

	/// <summary>
	/// Where the first row's top-left corner goes.
	/// </summary>
	public Vector2 GetFirstRowBasePoint()
	{
		return new Vector2(area.Min.X, area.Max.Y + scrollPosition);
	}

	public void SetScrollMax(float max)
	{
		scrollMax = Math.Max(0f, max - area.Height);
	}

	/// <summary>
	/// Brings the list to its end when its scope next ends; while enabled, it stays there.
	/// </summary>
	public void SetAutoScroll(bool enabled)
	{
		autoScroll = enabled;
		scrollToEnd = true;
	}

	private void End()
	{
		scrollPosition = autoScroll || scrollToEnd ? scrollMax : Math.Max(0f, Math.Min(scrollMax, scrollPosition));
		scrollToEnd = false;
	}

	public sealed class ScrollScope : IDisposable
	{
		private readonly ScrollState owner;

		private readonly CanvasStateScope canvas;

		private readonly RenderFrame input;

		public ScrollScope(ScrollState owner, bool mouseInside)
		{
			this.owner = owner;
			canvas = Canvas.SaveState();
			Canvas.SetFrameBounds(owner.area);
			input = InputState.PushState();
			input.IgnoreMouseButtons |= !mouseInside;
			input.IgnoreMousePosition |= !mouseInside;
		}

		public void Dispose()
		{
			input.Dispose();
			canvas.Dispose();
			owner.End();
		}
	}
}
