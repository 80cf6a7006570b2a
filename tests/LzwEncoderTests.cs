/*
 * Round-trips pixels through LzwEncoder and the test decoder, covering a table clear, padding and
 * the lowest code size.
 */
using System;
using System.IO;
using Xunit;

public class LzwEncoderTests
{
	[Fact]
	public void CompressedDataDecodesBackPastATableClear()
	{
		// Noise fills the 4096-code table, so the encoder has to clear it and start over.
		var random = new Random(7);
		byte[] pixels = new byte[120 * 100];
		for (int i = 0; i < pixels.Length; i++)
			pixels[i] = i % 3 == 0 ? (byte)random.Next(256) : (byte)(i / 500);
		var stream = new MemoryStream();
		new LzwEncoder(120, 100, pixels, 8).Compress(stream);
		stream.Position = 0;
		Assert.Equal(pixels, LzwDecoder.Decode(stream));
		Assert.Equal(-1, stream.ReadByte());
	}

	[Fact]
	public void ShortInputIsPaddedAndTinyDepthRaisedToTwo()
	{
		var stream = new MemoryStream();
		new LzwEncoder(3, 2, new byte[] { 1, 0, 1 }, 8).Compress(stream);
		stream.Position = 0;
		// Six pixels declared, three given: the rest come back as 255.
		Assert.Equal(new byte[] { 1, 0, 1, 255, 255, 255 }, LzwDecoder.Decode(stream));
		stream = new MemoryStream();
		new LzwEncoder(1, 1, new byte[] { 1 }, 1).Compress(stream);
		// The first byte written is the minimum code size.
		Assert.Equal(2, stream.ToArray()[0]);
	}
}
