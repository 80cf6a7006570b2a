/*
 * Converts between axial hex coordinates and pixels for a sheared hex grid whose cell size is
 * Size. ToPixel sets x = width * (q + r/2) and y = height * r, so hex (1, 2) on the default 34 by
 * 30 grid maps to (68, 60). PixelToHex inverts this and rounds to the nearest cell.
 */
using System;
public sealed class HexLayout {
	public readonly Vector2 Size;
	public HexLayout(Index2 size) {
		Size = size.ToVector2();
	}
	public static HexLayout Default = new HexLayout(new Index2(34, 30));
	public float GetWidth() {
		return Size.X;
	}
	public Vector2 ToPixelWithOrigin(Hex hex, Vector2 origin) {
		return origin + ToPixel(hex);
	}
	public Vector2 ToPixel(Hex hex) {
		float x = Size.X * (hex.Q + 0.5f * hex.R);
		float y = Size.Y * hex.R;
		return new Vector2(x, y);
	}
	public Hex PixelToHex(Vector2 pixel, Vector2 origin) {
		Vector2 offset = pixel - origin;
		// These lines undo ToPixel: the offset (68, 60) gives q = 2 - 1 = 1 and r = 2.
		float q = offset.X / Size.X - 0.5f * offset.Y / Size.Y;
		float r = offset.Y / Size.Y;
		float s = -q - r;
		int roundedQ = (int)Math.Round(q);
		int roundedR = (int)Math.Round(r);
		int roundedS = (int)Math.Round(s);
		float diffQ = Math.Abs(q - roundedQ);
		float diffR = Math.Abs(r - roundedR);
		float diffS = Math.Abs(s - roundedS);
		// Cube rounding: the component with the largest rounding error is recomputed from the
		// other two, so that q + r + s stays zero.
		if (diffQ > diffR && diffQ > diffS) {
			roundedQ = -roundedR - roundedS;
		} else if (diffR > diffS) {
			roundedR = -roundedQ - roundedS;
		} else {
			roundedS = -roundedQ - roundedR;
		}
		return new Hex(roundedQ, roundedR);
	}
}
