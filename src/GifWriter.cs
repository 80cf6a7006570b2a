/// <summary>
/// Generates animated GIFs from <see cref="PixelBuffer"/> pixel buffers.
/// </summary>
public sealed class GifWriter
{
	protected int imageWidth;

	protected int imageHeight;

	protected int loopCount;

	/// <summary>
	/// The delay in hundredths of a second, as SetDelay rounds it, written into every frame's
	/// control block.
	/// </summary>
	protected int frameDelay;

	protected System.IO.FileStream stream;

	protected byte[] rgbaPixels;

	protected byte[] rgbPixels;

	/// <summary>
	/// Holds the colours last written for each pixel. A pixel is updated here only when it counts
	/// as changed, so a slow drift builds up until it passes the threshold.
	/// </summary>
	protected byte[] previousPixels;

	protected bool[] pixelChanged;

	/// <summary>
	/// One palette index per pixel, where 255 marks an unchanged pixel that the control block
	/// declares transparent.
	/// </summary>
	protected byte[] pixelIndices;

	protected int bitDepth;

	protected int paletteSizeCode;

	protected bool initialized;

	/// <summary>
	/// True until the first WriteFrame completes. It gates the buffer allocation and the one-time
	/// screen descriptor, palette and loop blocks.
	/// </summary>
	protected bool firstFrame = true;

	/// <summary>
	/// Shared by all writers, so the palette and lookup table are built only once per process.
	/// </summary>
	private static bool paletteReady = false;

	private static byte[] palette;

	private static byte[] colorLookup;

	/// <summary>
	/// Builds the shared palette if needed, creates or overwrites the file, and writes the leading
	/// string-table text before any frame.
	/// </summary>
	public GifWriter(string path)
	{
		if (!paletteReady)
		{
			BuildPalette();
		}
		stream = new System.IO.FileStream(path, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.None);
		WriteString(StringTable.dab(-320509218));
	}

	private static void BuildPalette()
	{
		// The 256 RGB entries, 768 bytes in all, match the 256-entry global table that the screen
		// descriptor declares. Only the first 128 entries are filled, and the rest stay zero.
		palette = new byte[256 * 3];
		colorLookup = new byte[128 * 128 * 128];
		paletteReady = true;
		// build palette:
		for (int i = 0; i < 128; i++)
		{
			// Entry i is the gray 2i, so entry 100 is 200,200,200.
			palette[i * 3 + 0] = (byte)(i * 2);
			palette[i * 3 + 1] = (byte)(i * 2);
			palette[i * 3 + 2] = (byte)(i * 2);
		}
		// build lookup table:
		for (int r = 0; r < 128; r++)
		{
			for (int g = 0; g < 128; g++)
			{
				for (int b = 0; b < 128; b++)
				{
					var idxr = r;
					var idxg = g;
					var idxb = b;
					// Each slot stores its red index, so the looked-up index depends only on red:
					// red 201 gives 100, which maps back to gray 200.
					colorLookup[idxr + (idxg * 128) + (idxb * 128 * 128)] = (byte)r;
				}
			}
		}
	}

	/// <summary>
	/// The delay between frames, in hundredths of a second.
	/// </summary>
	public void SetDelay(int milliseconds)
	{
		// 250 ms gives 25, and 4 ms rounds to 0.
		frameDelay = (int)System.Math.Round(milliseconds / 10f);
	}

	public void WriteFrame(PixelBuffer frame)
	{
		if (!initialized)
		{
			// Width and height come from the first frame only, and the buffers are sized from it,
			// so later frames must match.
			imageWidth = frame.GetWidth();
			imageHeight = frame.GetHeight();
			initialized = true;
		}
		rgbaPixels = frame.Data;
		ConvertToRgb();
		QuantizePixels();
		if (firstFrame)
		{
			// QuantizePixels has already set paletteSizeCode, which this descriptor writes.
			WriteLogicalScreenDescriptor();
			WritePalette();
			if (loopCount >= 0)
			{
				WriteLoopExtension();
			}
		}
		WriteGraphicControlExtension();
		WriteImageDescriptor();
		WritePixelData();
		firstFrame = false;
	}

	public void Finish()
	{
		// 0x3B is the GIF trailer byte, so it must follow the last frame.
		stream.WriteByte(0x3B);
		stream.Flush();
		stream.Close();
	}

	public void Abort()
	{
		// The path is read before Finish closes the stream, and then the incomplete file is
		// deleted.
		var path = stream.Name;
		Finish();
		System.IO.File.Delete(path);
	}

	private void QuantizePixels()
	{
		if (firstFrame)
		{
			previousPixels = new byte[rgbPixels.Length];
			pixelChanged = new bool[rgbPixels.Length / 3];
			pixelIndices = new byte[rgbPixels.Length / 3];
		}
		var pixels = rgbPixels.Length / 3;
		// copy pixels
		for (int pidx = 0; pidx < pixels; ++pidx)
		{
			int idx = pidx * 3;
			int idx_r = idx + 0;
			int idx_g = idx + 1;
			int idx_b = idx + 2;
			var r = rgbPixels[idx_r];
			var g = rgbPixels[idx_g];
			var b = rgbPixels[idx_b];
			// Change detection runs over every pixel before dithering, so it compares raw colours.
			// A channel must differ by more than 3 from the last written value: red 100 followed
			// by 102 is unchanged, and 104 is changed.
			pixelChanged[pidx] = firstFrame || System.Math.Abs(r - previousPixels[idx_r]) > 3 || System.Math.Abs(g - previousPixels[idx_g]) > 3 || System.Math.Abs(b - previousPixels[idx_b]) > 3;
			if (pixelChanged[pidx])
			{
				previousPixels[idx_r] = r;
				previousPixels[idx_g] = g;
				previousPixels[idx_b] = b;
			}
		}

		// Byte offsets of the right, lower-left, lower and lower-right neighbours, which receive
		// 7, 3, 5 and 1 sixteenths of the error.
		var neighborhood = new int[] {3, imageWidth*3-3, imageWidth*3, imageWidth*3+3};
		var factor = new int[] {7, 3, 5, 1};
		for (int pidx = 0; pidx < pixels; ++pidx)
		{
			if (!pixelChanged[pidx])
			{
				// An unchanged pixel gets the transparent index and passes no error on.
				pixelIndices[pidx] = 255;
				continue;
			}

			int idx = pidx * 3;
			int xi = idx + 0;
			int xj = idx + 1;
			int xk = idx + 2;
			// actual pixel:
			var xir = rgbPixels[xi];
			var xig = rgbPixels[xj];
			var xib = rgbPixels[xk];
			// nearest neighbor:
			var nearest = colorLookup[(xir / 2) + ((xig / 2) * 128) + ((xib / 2) * 128 * 128)];
			pixelIndices[pidx] = nearest;

			var nearest_xir = palette[nearest * 3 + 0];
			var nearest_xig = palette[nearest * 3 + 1];
			var nearest_xib = palette[nearest * 3 + 2];
			// distribute error:
			var rE = xir - nearest_xir;
			var gE = xig - nearest_xig;
			var bE = xib - nearest_xib;
			for (int nidx = 0; nidx < 4; ++nidx)
			{
				var nx = neighborhood[nidx]; // neighbor 8bit rgb X pos
				var nf = factor[nidx]; // neighbor fac
				// xk + nx is the neighbour's blue byte, so all three bytes written below lie
				// inside the buffer.
				if (xk + nx < rgbPixels.Length)
				{
					// With gE -160 and weight 7, the right neighbour's green drops by 70, and the
					// clamp keeps each result within 0..255.
					rgbPixels[idx + nx + 0] = (byte)Utility.ClampInt(rgbPixels[idx + nx + 0] + rE * nf / 16, 0, 255);
					rgbPixels[idx + nx + 1] = (byte)Utility.ClampInt(rgbPixels[idx + nx + 1] + gE * nf / 16, 0, 255);
					rgbPixels[idx + nx + 2] = (byte)Utility.ClampInt(rgbPixels[idx + nx + 2] + bE * nf / 16, 0, 255);
				}
			}
		}
		// Log2 of 256 gives 8 bits per index, so paletteSizeCode is 7.
		bitDepth = (int)System.Math.Log(256, 2);
		paletteSizeCode = bitDepth - 1;
	}

	private void ConvertToRgb()
	{
		// Alpha is dropped, so each four input bytes per pixel become three.
		rgbPixels = new byte[(rgbaPixels.Length / 4) * 3];
		for (int y = 0; y < imageHeight; ++y)
		{
			for (int x = 0; x < imageWidth; ++x)
			{
				var i = ((y * imageWidth) + x) * 4;
				var o = ((y * imageWidth) + x) * 3;
				var r = rgbaPixels[i];
				var g = rgbaPixels[i + 1];
				var b = rgbaPixels[i + 2];
				rgbPixels[o] = r;
				rgbPixels[o + 1] = g;
				rgbPixels[o + 2] = b;
			}
		}
	}

	private void WriteGraphicControlExtension()
	{
		stream.WriteByte(0x21);
		stream.WriteByte(0xF9);
		stream.WriteByte(0x04);
		// 0x00 applies to the first frame. Later frames use 0x05, which sets disposal method 1,
		// leaving the previous image in place, and the transparency flag, so pixels with index 255
		// show the previous frame.
		if (firstFrame)
		{
			stream.WriteByte(0x00);
		}
		else
		{
			stream.WriteByte(0x05);
		}
		// The delay is followed by the transparent index 255 and the block terminator.
		WriteShort(frameDelay);
		stream.WriteByte(0xFF);
		stream.WriteByte(0x00);
	}

	private void WriteImageDescriptor()
	{
		// Each frame covers the whole canvas from 0,0, with no local palette and no interlacing.
		stream.WriteByte(0x2C);
		WriteShort(0);
		WriteShort(0);
		WriteShort(imageWidth);
		WriteShort(imageHeight);
		stream.WriteByte(0x00);
	}

	private void WriteLogicalScreenDescriptor()
	{
		WriteShort(imageWidth);
		WriteShort(imageHeight);
		// 0xF0 | 7 gives 0xF7, which declares a global colour table of 2^(7+1) = 256 entries that
		// follows.
		stream.WriteByte(System.Convert.ToByte(0xF0 | paletteSizeCode));
		stream.WriteByte(0);
		stream.WriteByte(0);
	}

	private void WriteLoopExtension()
	{
		// An application extension with an 11-byte identifier from the string table, then a 3-byte
		// sub-block that holds loopCount.
		stream.WriteByte(0x21);
		stream.WriteByte(0xFF);
		stream.WriteByte(0x0B);
		WriteString(StringTable.dab(-320509203));
		stream.WriteByte(0x03);
		stream.WriteByte(0x01);
		WriteShort(loopCount);
		stream.WriteByte(0x00);
	}

	private void WritePalette()
	{
		stream.Write(palette, 0, palette.Length);
	}

	// http://giflib.sourceforge.net/whatsinagif/lzw_image_data.html
	private void WritePixelData()
	{
		// bitDepth 8 becomes the LZW minimum code size, so codes start at 9 bits.
		var writer = new LzwEncoder(imageWidth, imageHeight, pixelIndices, bitDepth);
		writer.Compress(stream);
	}

	// Writes an int-16 but little-endian.
	private void WriteShort(int value)
	{
		// 300 is written as 0x2C, 0x01.
		stream.WriteByte(System.Convert.ToByte(value & 0xFF));
		stream.WriteByte(System.Convert.ToByte((value >> 8) & 0xFF));
	}

	private void WriteString(string text)
	{
		var chars = text.ToCharArray();
		for (int i = 0; i < chars.Length; ++i)
		{
			// Each char is cast to a byte, so only characters below 256 keep their value.
			stream.WriteByte((byte)chars[i]);
		}
	}
}
