/// <summary>
/// How the screens show things: buttons, metric names.
/// </summary>
public static class Theme
{
	/// <summary>
	/// A metric's value with the metric's name.
	/// </summary>
	public static string scoreName(Metric metric, int value)
	{
		return value + " " + metric;
	}

	/// <summary>
	/// A button of the solitaire key's size.
	/// </summary>
	public static Button Button(string text, Vector2 position)
	{
		return Button(text, position, Assets.Textures().solitaire.key.Size);
	}

	public static Button Button(string text, Vector2 position, Vector2 size)
	{
		return new Button(text, Bounds2.WithSize(position, size));
	}

	public enum TextAlignment
	{
		Left,
	}

	/// <summary>
	/// A metric's panel: its title, and the campaign's best with the selected solution's value
	/// below, left-aligned; a highlighted panel has a brighter frame.
	/// </summary>
	public static void Label(ResourceCounter counter, Vector2 position, string title, bool highlighted, TextAlignment alignment)
	{
		Bounds2 panel = Bounds2.WithSize(position, Assets.Textures().placeholderPanel.Size);
		Canvas.DrawFrameBounds(Color.Gray(highlighted ? 180 : 50), panel, 1);
		string[] lines = { title, counter.Best.Map(best => best.ToString()).ValueOrDefault("-"), counter.Current.Map(current => current.ToString()).ValueOrDefault("-") };
		for (int i = 0; i < lines.Length; i++)
		{
			Canvas.CreateTextOptionsAt(lines[i], panel.TopLeft + new Vector2(8, -16 - 24 * i), i == 0 ? Assets.Fonts().small : Assets.Fonts().Regular, Color.White).Draw();
		}
	}
}

/// <summary>
/// A labelled rectangle that answers a click or a key.
/// </summary>
public sealed class Button
{
	private readonly string text;

	private readonly Bounds2 bounds;

	public Button(string text, Bounds2 bounds)
	{
		this.text = text;
		this.bounds = bounds;
	}

	/// <summary>
	/// Draws the button, dimmed when disabled, and tells whether it was used this frame: a left
	/// click inside it or its key. A blocked button is drawn but takes no input; the hover shade
	/// shows only when highlight is set.
	/// </summary>
	public bool Clicked(bool enabled, bool highlight, Key? key, bool blocked = false)
	{
		Color color = enabled ? Color.White : Color.Gray(80);
		bool hover = enabled && !blocked && bounds.Contains(InputState.GetMouseWorldPosition());
		Canvas.DrawFrameBounds(color, bounds, 1f);
		if (hover && highlight)
		{
			Canvas.FillBounds(Palette2.ButtonHoverShade, bounds);
		}
		Canvas.CreateTextOptionsAt(text, bounds.Center.Rounded(), Assets.Fonts().small, color).AlignedCenter().AlignedCenterVertically().Draw();
		if (!enabled || blocked)
		{
			return false;
		}
		return hover && InputState.IsMouseButtonPressed(MouseButton.LeftButton) || key.HasValue && InputState.IsKeyPressed(key.Value);
	}
}
