/*
 * Writes two 3×2 grey frames and reads the GIF back piece by piece: logical screen, global
 * palette, loop extension, then for each frame a control block, an image descriptor and LZW data,
 * and finally the trailer. A second test checks that Abort leaves no file and no open descriptor
 * behind.
 */
using System.IO;
using System.Linq;
using Xunit;

public class GifWriterTests
{
	// Grey RGBA pixels, bottom row first; even greys sit on the palette exactly, so no error is diffused.
	static PixelBuffer Grey(int width, params byte[] greys)
	{
		byte[] data = greys.SelectMany(g => new byte[] { g, g, g, 255 }).ToArray();
		return new PixelBuffer(ColorChannels.RGBA, width, greys.Length / width, data);
	}

	static byte[] Read(Stream input, int count)
	{
		byte[] bytes = new byte[count];
		input.ReadExactly(bytes);
		return bytes;
	}

	[Fact]
	public void TwoFramesMakeAnAnimatedGif()
	{
		string path = Path.GetTempFileName();
		var gif = new GifWriter(path);
		gif.SetDelay(120);
		gif.WriteFrame(Grey(3, 0, 10, 20, 100, 200, 254));
		// 12 and 202 moved by at most 3 and are left transparent.
		gif.WriteFrame(Grey(3, 40, 12, 20, 100, 202, 60));
		gif.Finish();

		var file = new MemoryStream(File.ReadAllBytes(path));
		File.Delete(path);
		Assert.Equal(StringTable.dab(-320509218), new string(Read(file, StringTable.dab(-320509218).Length).Select(b => (char)b).ToArray()));
		// Width 3 and height 2 are little-endian. 0xF7 marks a global table of 2^(7+1) = 256
		// entries.
		Assert.Equal(new byte[] { 3, 0, 2, 0, 0xF7, 0, 0 }, Read(file, 7));
		byte[] palette = Read(file, 768);
		// The first 128 entries are the even greys 0, 2, …, 254 and the rest are black, so grey g
		// takes index g / 2: 10 gives 5, 254 gives 127.
		Assert.Equal(Enumerable.Range(0, 384).Select(i => (byte)(i / 3 * 2)).Concat(new byte[384]), palette);
		Assert.Equal(new byte[] { 0x21, 0xFF, 0x0B }, Read(file, 3));
		Read(file, StringTable.dab(-320509203).Length);
		// A three-byte sub-block, id 1, loop count 0 (which GIF readers take as looping forever),
		// then the terminator.
		Assert.Equal(new byte[] { 3, 1, 0, 0, 0 }, Read(file, 5));
		// In the second frame, 40 gives 20 and 60 gives 30. Pixels that are unchanged, or moved by
		// at most 3 (10 to 12, 200 to 202), take the transparent index 255.
		byte[][] frames = { new byte[] { 0, 5, 10, 50, 100, 127 }, new byte[] { 20, 255, 255, 255, 255, 30 } };
		for (int i = 0; i < 2; i++)
		{
			// Packed byte 5 is disposal 1 (shifted left 2) plus the transparency flag. A delay of
			// 12 hundredths of a second comes from SetDelay(120) in milliseconds. The transparent
			// index is 255.
			Assert.Equal(new byte[] { 0x21, 0xF9, 4, (byte)(i == 0 ? 0 : 5), 12, 0, 255, 0 }, Read(file, 8));
			Assert.Equal(new byte[] { 0x2C, 0, 0, 0, 0, 3, 0, 2, 0, 0 }, Read(file, 10));
			Assert.Equal(frames[i], LzwDecoder.Decode(file));
		}
		// The trailer must be the last byte of the file.
		Assert.Equal(0x3B, file.ReadByte());
		Assert.Equal(-1, file.ReadByte());
	}

	[Fact]
	public void AbortClosesAndDeletesTheFile()
	{
		string path = Path.GetTempFileName();
		var gif = new GifWriter(path);
		gif.WriteFrame(Grey(1, 8));
		gif.Abort();
		Assert.False(File.Exists(path));
		// This relies on Linux's /proc/self/fd: no open descriptor of the process may still point
		// at the deleted file.
		Assert.DoesNotContain(Directory.GetFiles("/proc/self/fd"), fd => (new FileInfo(fd).LinkTarget ?? "").StartsWith(path));
	}
}
