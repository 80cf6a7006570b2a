/// <summary>
/// Draws text fields each frame and applies that frame's typed text and keys. Both drawing methods
/// return whether text changed and restart the shared CursorBlink on every edit.
/// DrawTruncatedTextField only appends and removes at the end and trims the text to a width.
/// DrawEditableTextField edits at a caret kept in one static selection that all callers share.
/// ResetText must be called when DrawEditableTextField begins on a new string, so that the
/// selection lies inside it.
/// </summary>
public static class TextField
{
	private static TextSelection selection = TextSelection.Empty;

	/// <summary>
	/// Places the caret after the last character with nothing selected, and restarts the blink.
	/// </summary>
	public static void ResetText(string text)
	{
		selection = TextSelection.FromStartAndLength(text.Length, 0);
		CursorBlink.ResetCursorBlink();
	}

	public static bool DrawTruncatedTextField(ref string text, Vector2 position, FontMetrics font, Color color, TextMode alignment, bool editable, int maxLength, float maxWidth, Maybe<Vector2> cursorSize)
	{
		var dirty = false;

		if (editable)
		{
			foreach (var ch in InputState.GetTextInput())
			{
				// Each typed character is appended while the text is shorter than maxLength, and
				// any further characters in the same frame are dropped.
				if (text.Length < maxLength)
				{
					text += ch.ToString().SanitizeText();
					dirty = true;
					CursorBlink.ResetCursorBlink();
				}
			}
			// IsKeyHeld is checked on each call, so holding the key removes one character per
			// call.
			if (InputState.IsKeyHeld(Key.BACKSPACE))
			{
				if (text.Length > 0)
				{
					text = text.Remove(text.Length - 1);
					dirty = true;
					CursorBlink.ResetCursorBlink();
				}
			}
		}

		if (!cursorSize.HasValue())
		{
			cursorSize = new Vector2(font.Extent.Y * 0.7f, font.Extent.Y); // Looks okay. Height MUST be Y.
		}

		// Empty text is shown as a string-table text, while text itself stays empty.
		var str = text.Length == 0 ? StringTable.dab(-320490599) : text.SanitizeText();

		// Editable fields trim from the front so the end and caret stay visible, while others trim
		// from the back. The marker goes on the trimmed side, and room for the caret is reserved
		// first. A field too narrow for the marker shows the marker alone.
		if (maxWidth != float.MaxValue)
		{
			var overflow = false;
			var remainingSpace = maxWidth;
			if (editable)
			{
				// The caret's width is reserved first, so a width of 100 with a caret 14 wide
				// leaves 86 for text.
				remainingSpace -= cursorSize.Value().X;
			}
			while (true)
			{
				// Once trimming has begun, each measurement includes the marker: an editable
				// "abcdef" is tried as the marker plus "bcdef", then the marker plus "cdef".
				var strCopy = overflow ? editable ? StringTable.dab(-320504269) + str : str + StringTable.dab(-320504269) : str;
				var opts = Canvas.CreateTextOptionsAt(strCopy, position, font, color);
				opts = opts.WithAlignment(alignment);
				var bounds = opts.Measure();
				if (bounds.Width <= remainingSpace || str.Length == 0)
				{
					str = strCopy;
					break;
				}
				else
				{
					overflow = true;
					str = editable ? str.Substring(1) : str.Substring(0, str.Length - 1);
				}
			}

			if (overflow && editable)
			{
				// Trimmed editable text moves left by half a caret width.
				position.X -= cursorSize.Value().X / 2f;
			}
		}

		var drawOpts = Canvas.CreateTextOptionsAt(str, position, font, color);
		drawOpts = drawOpts.WithAlignment(alignment);
		var actualBounds = drawOpts.DrawAndMeasure();
		if (editable)
		{
			// Draw the cursor.
			CursorBlink.DrawCursor(actualBounds.GetEdgePosition(BoundsEdge.TopRight) + new Vector2(1f, -1f) + new Vector2(0f, (font.Extent.Y - cursorSize.Value().Y) / 2f), cursorSize.Value(), color);
		}
		return dirty;
	}

	public static bool DrawEditableTextField(ref string text, Vector2 position, FontMetrics font, Color color, bool editable, int maxLength)
	{
		var dirty = false;

		if (editable)
		{
			foreach (var ch in InputState.GetTextInput())
			{
				if (text.Length < maxLength)
				{
					// Typed characters replace the selection and the caret moves past them: with
					// the caret after "ab" in "abc", typing x gives "abxc" with the caret after
					// the x.
					text = text.Remove(selection.Start, selection.Length());
					text = text.Insert(selection.Start, ch.ToString().SanitizeText());
					selection = TextSelection.FromStartAndLength(selection.Start + 1, 0);
					dirty = true;
					CursorBlink.ResetCursorBlink();
				}
			}
			// Only the first of these key branches whose condition holds runs on each call, in
			// this order.
			if (InputState.IsKeyHeld(Key.BACKSPACE) && selection.Start > 0)
			{
				// Removes the character before the caret together with any selection: caret 2 in
				// "abc" gives "ac" with the caret at 1.
				text = text.Remove(selection.Start - 1, selection.Length() + 1);
				selection = TextSelection.FromStartAndLength(selection.Start - 1, 0);
				dirty = true;
				CursorBlink.ResetCursorBlink();
			}
			else if (InputState.IsKeyHeld(Key.DELETE) && selection.End < text.Length)
			{
				// Removes the character at the caret, and the caret stays where it is.
				text = text.Remove(selection.Start, selection.Length() + 1);
				selection = TextSelection.FromStartAndLength(selection.Start, 0);
				dirty = true;
				CursorBlink.ResetCursorBlink();
			}
			else if (InputState.IsKeyHeld(Key.LEFT) && selection.Start > 0)
			{
				selection = TextSelection.FromStartAndLength(selection.Start - 1, 0);
				CursorBlink.ResetCursorBlink();
			}
			else if (InputState.IsKeyHeld(Key.RIGHT) && selection.End < text.Length)
			{
				selection = TextSelection.FromStartAndLength(selection.Start + 1, 0);
				CursorBlink.ResetCursorBlink();
			}
			else if (InputState.IsKeyHeld(Key.HOME))
			{
				selection = TextSelection.FromStartAndLength(0, 0);
				CursorBlink.ResetCursorBlink();
			}
			else if (InputState.IsKeyHeld(Key.END))
			{
				selection = TextSelection.FromStartAndLength(text.Length, 0);
				CursorBlink.ResetCursorBlink();
			}

			// Only clicks whose Y lies from position.Y up to one font height beyond it move the
			// caret.
			if ((InputState.IsMouseButtonPressed(MouseButton.LeftButton)) && (InputState.GetMouseWorldPosition().Y >= position.Y && InputState.GetMouseWorldPosition().Y < (position.Y + font.Extent.Y)))
			{
				// The column is the mouse's distance from position divided by the fixed character
				// width, truncated and clamped to 0..length: a width of 10 with the mouse 37 to
				// the right gives column 3.
				selection = TextSelection.FromStartAndLength(Utility.ClampInt(((int)((InputState.GetMouseWorldPosition().X - position.X) / font.Extent.X)), 0, text.Length), 0);
				CursorBlink.ResetCursorBlink();
			}
		}

		Canvas.DrawString(text, position, font, color);

		if (editable)
		{
			// Draw the cursor.
			var pos = selection.Start;
			// The caret is one font cell in size, placed at column pos with a Y offset of 4.
			CursorBlink.DrawCursor(new Vector2(position.X + (font.Extent.X * pos), position.Y + 4), font.Extent, color);
		}

		return dirty;
	}
}
