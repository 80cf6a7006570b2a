/*
 * Builds a small animation file by hand, then checks the loaded size, frames, textures, colours
 * and transforms. It also checks that drawing a frame adds four vertices and one command per
 * bitmap, and that another version number is refused.
 */
using System.IO;
using System.Linq;
using Xunit;

public class FlashAnimationTests
{
	static Texture NumberedTexture(string path, int width, int height)
	{
		// The pixel contents do not matter here; only the path and the size are used.
		Texture texture = Presenter.CreateTextureFromPixels(new PixelBuffer(ColorChannels.RGBA, width, height, new byte[width * height * 4]));
		// The path ends in the texture's number: "anim/7" is the texture that lands at
		// Textures[7].
		texture.SourcePath = path;
		return texture;
	}

	// The loader's format: version, width, height, frame count; per frame a bitmap count; per
	// bitmap a texture number, RGBA bytes and the two matrix rows (a, b, x and c, d, y).
	static string WriteFile(ushort version)
	{
		Directory.CreateDirectory(Palette2.DataDirectory);
		var stream = new MemoryStream();
		var writer = new BinaryWriter(stream);
		// The header: version, width 100, height 50, two frames, then the first frame's bitmap
		// count of 2.
		foreach (ushort value in new ushort[] { version, 100, 50, 2, 2 })
			writer.Write(value);
		writer.Write((ushort)7);
		// Bytes to colour by dividing by 255: 51 becomes 0.2, and 102 below becomes 0.4.
		writer.Write(new byte[] { 255, 0, 51, 255 });
		foreach (float value in new float[] { 1, 0, 0, 0, 1, 0 })
			writer.Write(value);
		writer.Write((ushort)3);
		writer.Write(new byte[] { 0, 255, 0, 102 });
		// a = 2, b = 0, x = 5 and c = 0, d = 0.5, y = 6 become the rows (2, 0, 0, 5) and (0, 0.5,
		// 0, 6) of the Matrix4.
		foreach (float value in new float[] { 2, 0, 5, 0, 0.5f, 6 })
			writer.Write(value);
		// The second frame has no bitmaps.
		writer.Write((ushort)0);
		string name = "animation-test.bin";
		File.WriteAllBytes(Path.Combine(Palette2.DataDirectory, name), stream.ToArray());
		return name;
	}

	[Fact]
	public void LoadsAFileAndDrawsOneQuadPerBitmap()
	{
		GameLogic game = TestGame.Start();
		try
		{
			Texture seven = NumberedTexture("anim/7", 4, 2), three = NumberedTexture("3", 8, 8);
			FlashAnimation animation = FlashAnimation.Load(WriteFile(1), new[] { seven, three });
			Assert.Equal(new Index2(100, 50), animation.Size);
			Assert.Equal(2, animation.Frames.Length);
			Assert.Empty(animation.Frames[1].Bitmaps);
			Assert.Same(seven, animation.Textures[7]);
			FlashExportBitmap second = animation.Frames[0].Bitmaps[1];
			Assert.Equal(3, second.TextureIndex);
			Assert.Equal(new Color(0, 1, 0, 0.4f), second.Color);
			Assert.Equal(new Matrix4(2, 0, 0, 5, 0, 0.5f, 0, 6, 0, 0, 1, 0, 0, 0, 0, 1), second.Transform);
			Assert.Equal(new Color(1, 0, 0.2f, 1), animation.Frames[0].Bitmaps[0].Color);

			CanvasState canvas = GameLogic.Instance.Canvas;
			int vertices = canvas.Vertices.Count, commands = canvas.Commands.Count;
			animation.Draw(0, new Vector2(10, 20));
			// Two bitmaps at four vertices each give eight.
			Assert.Equal(vertices + 8, canvas.Vertices.Count);
			DrawCommand[] drawn = canvas.Commands.Skip(commands).ToArray();
			Assert.Equal(new[] { seven, three }, drawn.Select(c => c.State.Textures[0]));
			Assert.All(drawn, c => Assert.Same(Assets.GetRenderer().Animation, c.State.Shader));
			// The bitmap's top-left corner lands at the animation's top, moved by its transform:
			// (10 + 5, 20 + 50 - 6).
			Assert.Equal(new Vector3(15, 64, 0), canvas.Vertices[vertices + 4].Position);
			// The opposite corner: the 8×8 texture scaled by 2 and 0.5 is 16 wide and 4 high, so
			// 15 + 16 = 31 and 64 - 4 = 60.
			Assert.Equal(new Vector3(31, 60, 0), canvas.Vertices[vertices + 6].Position);

			Assert.Throws<DebugAbortException>(() => FlashAnimation.Load(WriteFile(2), new[] { three }));
		}
		finally
		{
			game.Shutdown();
			// The file sits in the shared data directory, so it is removed even when an assertion
			// fails.
			File.Delete(Path.Combine(Palette2.DataDirectory, "animation-test.bin"));
		}
	}
}
