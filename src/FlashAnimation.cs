/// <summary>
/// A loader for the DotMG Flash export format.
/// </summary>
public sealed class FlashAnimation
{
	public readonly Index2 Size;

	/// <summary>
	/// Each frame holds the bitmaps to draw in order, each with its texture index, colour and
	/// transform.
	/// </summary>
	public readonly FlashExportFrame[] Frames;

	/// <summary>
	/// Keyed by the number in each texture's file name and looked up by each bitmap's TextureIndex
	/// when drawing.
	/// </summary>
	public readonly System.Collections.Generic.Dictionary<ushort, Texture> Textures;

	public FlashAnimation(Index2 size, FlashExportFrame[] frames, System.Collections.Generic.Dictionary<ushort, Texture> textures)
	{
		Size = size;
		Frames = frames;
		Textures = textures;
	}

	public static readonly int FormatVersion = 1;

	public static FlashAnimation Load(string fileName, Texture[] textures)
	{
		var texByIdx = new System.Collections.Generic.Dictionary<ushort, Texture>();
		foreach (var tex in textures)
		{
			// A texture named 12.png gets key 12. A name that is not a number from 0 to 65535
			// makes Parse throw, and when a number repeats, the later texture wins.
			var texIdx = (ushort)ushort.Parse(System.IO.Path.GetFileNameWithoutExtension(tex.SourcePath.Value()));
			texByIdx[texIdx] = tex;
		}
		DataReader loader = new DataReader(System.IO.File.ReadAllBytes(System.IO.Path.Combine(Palette2.DataDirectory, fileName)));
		// The header is four unsigned 16-bit values in this order, and all four are read before
		// the version is checked.
		var bhFileFmtVersion = loader.ReadUInt16();
		var bhWidth = loader.ReadUInt16();
		var bhHeight = loader.ReadUInt16();
		var bhFrameCount = loader.ReadUInt16();
		if (bhFileFmtVersion != FormatVersion)
		{
			throw new DebugAbortException(StringTable.dab(-320523519));
		}
		var frames = new FlashExportFrame[bhFrameCount];
		for (ushort i = 0; i < bhFrameCount; ++i)
		{
			// Each frame starts with its bitmap count, followed by that many records.
			var bitmapCount = loader.ReadUInt16();
			frames[i] = default(FlashExportFrame);
			frames[i].Bitmaps = new FlashExportBitmap[bitmapCount];
			for (ushort j = 0; j < bitmapCount; ++j)
			{
				var outputBitmap = default(FlashExportBitmap);
				outputBitmap.TextureIndex = loader.ReadUInt16();
				// Four bytes in red, green, blue, alpha order are scaled from 0..255 to 0..1, so
				// 255 gives 1.
				outputBitmap.Color = new Color
				(
					loader.getByte() / 255f,
					loader.getByte() / 255f,
					loader.getByte() / 255f,
					loader.getByte() / 255f
				);
				// Six floats fill the first two rows, three per row, and the third column of those
				// rows stays 0.
				outputBitmap.Transform = new Matrix4
				(
					loader.ReadFloat(), loader.ReadFloat(), 0, loader.ReadFloat(),
					loader.ReadFloat(), loader.ReadFloat(), 0, loader.ReadFloat(),
							0,          0,    1,          0,
							0,          0,    0,          1
				);
				frames[i].Bitmaps[j] = outputBitmap;
			}
		}
		return new FlashAnimation(new Index2(bhWidth, bhHeight), frames, texByIdx);
	}

	public void Draw(int frame, Vector2 position)
	{
		DrawTinted(frame, Color.White, position);
	}

	public void DrawTinted(int frame, Color tint, Vector2 position)
	{
		DrawFrame(frame, tint, position, InputState.GetViewportBounds());
	}

	public void DrawFrame(int frame, Color tint, Vector2 position, Bounds2 bounds)
	{
		// The shader and frame bounds set below are restored when this block ends.
		using (Canvas.SaveState())
		{
			Canvas.SetShader(Assets.GetRenderer().Animation);
			Canvas.SetFrameBounds(bounds);
			foreach (var bitmap in Frames[frame].Bitmaps)
			{
				// A TextureIndex with no loaded texture throws here.
				var tex = Textures[bitmap.TextureIndex];
				// Read from right to left, the unit quad becomes a texture-sized quad with Y
				// reversed. The bitmap's transform then places it in the export's space. The outer
				// flip and translation map export y 0 to position.Y + Size.Y, and larger export y
				// to lower values.
				var matrix = Matrix4.Translate(new Vector2(0, Size.Y) + position)
						   * Matrix4.Scale(new Vector3(1, -1, 1)) // Ensure bitmap stays upright.
						   * bitmap.Transform
						   * Matrix4.Translate(new Vector2(0, tex.GetHeight()))
						   * Matrix4.Scale(new Vector3(tex.GetWidth(), -tex.GetHeight(), 0));
				Canvas.DrawTextureTransformed(tex, bitmap.Color * tint, matrix);
			}
		}
	}
}
