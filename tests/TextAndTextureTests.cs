/*
 * Checks assets, drawing, measuring and glyph lookup. After a real start, every loaded texture and
 * font must have a size, and one frame's draws go to a backend that records the draw calls, the
 * clip rectangle and the vertex colors. The other tests load a bitmap font without SDL to measure,
 * truncate and replace glyphs, and build an atlas by hand to test lookup by character range.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

public class TextAndTextureTests
{
	sealed class RecordingDevice : NullRenderBackend
	{
		public readonly List<string> Draws = new List<string>();

		public int Vertices;

		private ViewportRect clip;

		/// <summary>
		/// The clip comes from the second argument of SetTimeParams, so each draw is logged with
		/// the rectangle set last.
		/// </summary>
		public override void SetTimeParams(float time, ViewportRect parameters) => clip = parameters;

		public List<byte> Greens;

		public override void UpdateMesh(System.IntPtr vertexBuffer, System.IntPtr indexBuffer, MeshVertex[] vertices, int vertexCount, ushort[] indices, int indexCount)
		{
			Vertices = vertexCount;
			// Only the first vertexCount vertices are used, and their green values tell white text
			// from red text.
			Greens = vertices.Take(vertexCount).Select(vertex => vertex.Color.G).ToList();
		}

		public override void DrawPrimitives(uint indexCount, uint firstIndex, int baseVertex) => Draws.Add($"{indexCount} at {firstIndex}+{baseVertex} in {clip.X},{clip.Y},{clip.Width},{clip.Height}");
	}

	sealed class DrawingScreen : IScreen
	{
		public bool IsFullscreen => true;

		public void OnActivate(bool beingPushed) { }

		public void OnReload() { }

		public void Update(float timeDelta)
		{
			// These frame bounds appear as the clip 10,20,300,200 in both recorded draws.
			Canvas.SetFrameBounds(Bounds2.WithSize(10f, 20f, 300f, 200f));
			Canvas.DrawTexture(Assets.Textures().RadioOn, Color.White, new Vector2(100f, 100f));
			// Ten-wide glyphs in 120 units: three letters and the nine-character ellipsis token.
			string text = "abcdefghijklmnop";
			TextField.DrawTruncatedTextField(ref text, new Vector2(50f, 50f), Assets.Fonts().Regular, Color.White, TextMode.Left, false, 100, 120f, MaybeHelper.None);
			// A field narrower than the ellipsis shows it alone.
			text = "abc";
			TextField.DrawTruncatedTextField(ref text, new Vector2(50f, 80f), Assets.Fonts().Regular, Color.White, TextMode.Left, true, 100, 5f, MaybeHelper.None);
			// Each glyph is wider than the wrap width, so each takes a line, and the marker
			// character turns the alternate color on for "b" alone.
			TextDrawingOptions marked = Canvas.CreateTextOptionsAt("a\u07F7b\u07F7c", new Vector2(50f, 110f), Assets.Fonts().Regular, Color.White);
			marked.AlternateColor = Color.Red;
			marked.WrapWidth = 5f;
			Canvas.DrawText(marked);
		}
	}

	static IEnumerable<object> Loaded(object bank)
	{
		foreach (System.Reflection.FieldInfo field in bank.GetType().GetFields())
		{
			object value = field.GetValue(bank);
			// Textures, fonts and nulls are leaves, texture arrays are flattened, and any other
			// field value is walked as a nested bank; a null fails the check below because it is
			// neither a texture nor a font.
			IEnumerable<object> values = value is Texture || value is FontMetrics || value == null ? new[] { value } : value is Texture[] array ? array : Loaded(value);
			foreach (object item in values)
			{
				yield return item;
			}
		}
	}

	[Fact]
	public void StartLoadsTheAssetsAndAFrameDrawsTextureAndTextIntoTheClip()
	{
		GameLogic game = TestGame.Start();
		try
		{
			List<object> assets = Loaded(Assets.Textures()).Concat(Loaded(Assets.Fonts())).ToList();
			Assert.Equal(79, assets.Count);
			// A texture needs a positive width and height; a font needs a positive regular size
			// and a positive extent.
			Assert.All(assets, asset => Assert.True(asset is Texture texture ? texture.GetWidth() > 0 && texture.GetHeight() > 0 : asset is FontMetrics font && font.FontsByVariant[FontVariant.Regular].Size > 0 && font.Extent.X > 0));
			RecordingDevice device = new RecordingDevice();
			// The recorder replaces the backend after start and loading, so only this frame's
			// calls reach it.
			game.PresenterState.Backend = device;
			ScreenStack.Push(new DrawingScreen());
			game.Frame();
			// The texture quad uses 6 indices at vertex 0, and the text draws 150 indices from
			// index 6 with base vertex 4, which is 25 glyph quads of 6 indices each.
			Assert.Equal(new[] { "6 at 0+0 in 10,20,300,200", "150 at 6+4 in 10,20,300,200" }, device.Draws);
			// The narrow field adds the ellipsis and the caret, the marked text three glyphs.
			Assert.Equal(4 + (12 + 10 + 3) * 4, device.Vertices);
			// The last 12 vertices are the three marked glyphs, four each, and the middle glyph's
			// green of 0 shows the red alternate color.
			Assert.Equal(new byte[] { 255, 255, 255, 255, 0, 0, 0, 0, 255, 255, 255, 255 }, device.Greens.Skip(device.Vertices - 12));
		}
		finally
		{
			game.Shutdown();
		}
	}

	static FontMetrics PlaceholderFont()
	{
		TestGame.WithoutSdl();
		Presenter.SetBackend(ScreenKind.OpenGL, false);
		FontAtlas atlas = FontLoader.LoadBitmapFont("Fonts/Regular");
		// The font metrics take their size from the atlas, with the game state set up without SDL.
		return new FontMetrics(atlas, atlas.Size);
	}

	[Fact]
	public void MeasuringGivesTheGlyphBoxesAndTruncationEndsInTheEllipsis()
	{
		FontMetrics font = PlaceholderFont();
		TextDrawingOptions options = Canvas.CreateTextOptionsAt("abcdefghijklmnop", new Vector2(5f, 7f), font, Color.White);
		Bounds2 bounds = options.Measure();
		Assert.Equal(new Vector2(5f, 7f), bounds.Min);
		Assert.Equal(new Vector2(160f, 14f), bounds.Size);
		Assert.Equal(new Vector2(20f, 28f), options.WithText("ab\ncd").Measure().Size);
		Bounds2 truncated = options.WithTruncateWidth(120f).Measure();
		// A truncation width of 120 measures the same as the first two letters followed by the
		// table string.
		Assert.Equal(options.WithText("ab" + StringTable.Get(-320504269)).Measure(), truncated);
	}

	[Fact]
	public void GlyphsTheFontLacksAreReplacedThroughTheFallbackTable()
	{
		FontMetrics font = PlaceholderFont();
		// Inline one and two characters, by offset into the strings, and dropped: one with an empty
		// entry and one past the table.
		Assert.Equal("it's -- a...b", "it\u2019s \u2014 a\u2026b\u0394\u4e00".ReplaceUnsupportedGlyphs(font));
	}

	[Fact]
	public void GlyphLookupWalksTheRangesAndSanitizingKeepsTheLength()
	{
		FontAtlas atlas = new FontAtlas { CharRanges = FontAtlas.DefaultCharRanges(), Glyphs = new List<FontGlyphInfo>() };
		for (int i = 0; i < 1008; i++)
		{
			// Glyph i gets AdvanceX i, so the advance read back is the glyph's position in the
			// list.
			atlas.Glyphs.Add(new FontGlyphInfo { AdvanceX = i });
		}
		// Code point 300 maps to position 268 and 8200 to 824 by walking the default ranges, while
		// 700 lies in no range and gives a default glyph with advance 0.
		Assert.True(atlas.TryGetGlyph(300, out FontGlyphInfo glyph));
		Assert.Equal(268f, glyph.AdvanceX);
		Assert.True(atlas.TryGetGlyph(8200, out glyph));
		Assert.Equal(824f, glyph.AdvanceX);
		Assert.False(atlas.TryGetGlyph(700, out glyph));
		Assert.Equal(0f, glyph.AdvanceX);
		// Characters without a glyph turn into '?', one for one, while the newline and the
		// Cyrillic letter stay.
		Assert.Equal("a?\n\u0416?", atlas.SanitizeText("a\u0300\n\u0416\u4e00"));
		atlas.Glyphs.RemoveAt(1007);
		// With the last glyph gone, code point 8527 maps past the end of the list and the lookup
		// throws.
		Assert.Throws<DebugAbortException>(() => atlas.TryGetGlyph(8527, out glyph));
	}
}
