/*
 * Joins a GIF image block's sub-blocks into one byte list, then replays the LZW codes in it to
 * rebuild the pixel bytes.
 */
using System.Collections.Generic;
using System.IO;

/// <summary>
/// Reads back GIF image data: the minimum code size, the sub-blocks, and the LZW codes in them.
/// </summary>
public static class LzwDecoder
{
	public static List<byte> Decode(Stream input)
	{
		int minCodeSize = input.ReadByte();
		var data = new List<byte>();
		for (int length = input.ReadByte(); length > 0; length = input.ReadByte())
		{
			byte[] block = new byte[length];
			input.ReadExactly(block);
			data.AddRange(block);
		}
		// With minimum code size 8, clear is 256 and end 257; Reset fills 0-255 with one-byte
		// strings plus two null slots, so new entries start at 258.
		int clear = 1 << minCodeSize, end = clear + 1;
		var table = new List<List<byte>>();
		void Reset()
		{
			table.Clear();
			for (int i = 0; i < clear; i++) table.Add(new List<byte> { (byte)i });
			table.Add(null);
			table.Add(null);
		}
		Reset();
		int codeSize = minCodeSize + 1, bitPos = 0;
		List<byte> previous = null;
		var output = new List<byte>();
		while (bitPos + codeSize <= data.Count * 8)
		{
			int code = 0;
			for (int i = 0; i < codeSize; i++, bitPos++)
				code |= ((data[bitPos >> 3] >> (bitPos & 7)) & 1) << i;
			if (code == clear) { Reset(); codeSize = minCodeSize + 1; previous = null; continue; }
			if (code == end) break;
			// A code not yet in the table stands for the previous string plus its own first byte.
			List<byte> entry = code < table.Count ? new List<byte>(table[code]) : new List<byte>(previous) { previous[0] };
			output.AddRange(entry);
			if (previous != null && table.Count < 4096)
			{
				table.Add(new List<byte>(previous) { entry[0] });
				// At 512 entries a 9-bit width becomes 10; growth stops at 12 bits.
				if (table.Count == 1 << codeSize && codeSize < 12) codeSize++;
			}
			previous = entry;
		}
		return output;
	}
}
