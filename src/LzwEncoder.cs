/// <summary>
/// LZW-compresses indexed pixel data into a GIF image data block.
/// </summary>
/// <remarks>Based on http://giflib.sourceforge.net/whatsinagif/lzw_image_data.html</remarks>
public sealed class LzwEncoder
{
	private readonly int width;

	private readonly int height; // Image dimensions.

	private readonly byte[] pixels; // Storage for the input sequence of byte data.

	private readonly int colorDepth; // The size (in bits) of the data.

	private int remainingPixels; // Pixels still to be read.

	private int position; // Our position in the data stream throughout the algorithm.

	private static readonly int EndOfStream = -1; // Sentinel value for marking the end of the input data stream.

	private static readonly int MaxBitCount = 12; // Largest code size in bits.

	/// <summary>
	/// 5003 is prime and above 4096, the most codes 12 bits allow, so the table never fills.
	/// </summary>
	private static readonly int HashTableSize = 5003; // Size of the hash table.

	private int maxBits = MaxBitCount;

	private int[] hashTable = new int[HashTableSize]; // Hash table.

	private int[] codeTable = new int[HashTableSize]; // Code table.

	private int hashSize = HashTableSize;

	// Storage for the packed data in the output:
	private int bitCount;

	private int maxCode;

	private int freeEntry;

	private bool clearFlag;

	private int initialBits;

	private int clearCode;

	private int endOfInfoCode;

	private int currentAccumulator;

	private int currentBits;

	private int[] masks = { 0x00, 0x01, 0x03, 0x07, 0x0F, 0x1F, 0x3F, 0x7F, 0xFF, 0x1FF, 0x3FF, 0x7FF, 0xFFF, 0x1FFF, 0x3FFF, 0x7FFF, 0xFFFF };

	private int accumulatorCount;

	private int maxMaxCode = (1 << MaxBitCount);

	private byte[] accumulator = new byte[256];

	/// <summary>
	/// A depth below 2 is raised to 2, the smallest code size GIF allows.
	/// </summary>
	public LzwEncoder(int imageWidth, int imageHeight, byte[] indexedPixels, int depth)
	{
		width = imageWidth;
		height = imageHeight;
		pixels = indexedPixels;
		colorDepth = System.Math.Max(2, depth); // Minimum of 2.
	}

	private void AddByte(byte value, System.IO.Stream output)
	{
		accumulator[accumulatorCount++] = value;
		// Flushes at 254 bytes so each sub-block stays under the 255 limit of its length byte.
		if (accumulatorCount >= 0xFE)
		{
			FlushBytes(output);
		}
	}

	// The GIF spec has a maximum code table size defined with 12 bits. However, if an image
	// uses a combination of short bursts of data with long bursts of repeated data, the code
	// table fills up quickly, ensure we flush the table and start it over again properly.
	private void ClearTable(System.IO.Stream output)
	{
		ResetHash(hashSize);
		freeEntry = clearCode + 2;
		clearFlag = true;
		Output(clearCode, output);
	}

	private void ResetHash(int size)
	{
		for (int i = 0; i < size; i++)
		{
			hashTable[i] = -1;
		}
	}

	/// <summary>
	/// initBits is colorDepth + 1, so for depth 8 codes start at 9 bits, clear is 256 and
	/// end-of-info is 257.
	/// </summary>
	private void Encode(int initBits, System.IO.Stream output)
	{
		initialBits = initBits; // Starting code size, used during Clear codes.
		clearFlag = false; // Turns a Clear code back on.
		bitCount = initialBits; // Code size starts as code size, increases as the image is read.
		maxCode = MaxCode(bitCount); // The maximum code, given the starting code size.
		// Initialise some values the algorithm wants to start with.
		clearCode = 1 << (initBits - 1);
		endOfInfoCode = clearCode + 1;
		freeEntry = clearCode + 2;
		accumulatorCount = 0;

		int fcode, slot, pixel;
		int prefix = NextPixel();
		int probe, tableSize;
		int hashShift = 0;
		// For 5003 the loop doubles four times, so hashShift is 4 and slots stay below 4096,
		// inside the table.
		for (fcode = hashSize; fcode < 65536; fcode *= 2)
		{
			++hashShift;
		}
		hashShift = 8 - hashShift;

		tableSize = hashSize;
		ResetHash(tableSize); // Clear :hash_table.
		Output(clearCode, output);
		while ((pixel = NextPixel()) != EndOfStream)
		{
			// The key is pixel<<12 plus prefix, and with prefix below 4096 each pair gets a
			// distinct key.
			fcode = (pixel << maxBits) + prefix;
			slot = (pixel << hashShift) ^ prefix;
			if (hashTable[slot] == fcode)
			{
				prefix = codeTable[slot];
			}
			else
			{
				var found = false;
				if (hashTable[slot] >= 0)
				{
					// Steps back by tableSize - slot, wrapping around. Slot 0 uses a step of 1
					// because a step of 5003 would land on the same slot forever.
					probe = tableSize - slot;
					if (slot == 0)
					{
						probe = 1;
					}
					do
					{
						if ((slot -= probe) < 0)
						{
							slot += tableSize;
						}
						if (hashTable[slot] == fcode)
						{
							prefix = codeTable[slot];
							found = true;
							break;
						}
					}
					while (hashTable[slot] >= 0);
				}
				if (!found)
				{
					Output(prefix, output);
					prefix = pixel;
					// Once 4096 codes exist, a clear code restarts the table instead of adding
					// one.
					if (freeEntry < maxMaxCode)
					{
						codeTable[slot] = freeEntry++; // Code -> hashtable
						hashTable[slot] = fcode;
					}
					else
					{
						ClearTable(output);
					}
				}
			}
		}
		Output(prefix, output); // Ensure we finish at the end of the data.
		Output(endOfInfoCode, output); // Tell the other end that no more data is coming.
	}

	public void Compress(System.IO.Stream output)
	{
		// The first byte is the LZW minimum code size, and the trailing 0 ends the image data
		// blocks.
		output.WriteByte(System.Convert.ToByte(colorDepth));

		remainingPixels = width * height;
		position = 0;
		Encode(colorDepth + 1, output);
		output.WriteByte(0);
	}

	private void FlushBytes(System.IO.Stream output)
	{
		if (accumulatorCount > 0)
		{
			output.WriteByte(System.Convert.ToByte(accumulatorCount));
			output.Write(accumulator, 0, accumulatorCount);
			accumulatorCount = 0;
		}
	}

	// Maximum value for a code of n bits.
	private int MaxCode(int bits)
	{
		return ((1 << bits) - 1);
	}

	/// <summary>
	/// Yields exactly width*height values, padding with 255 when the array is short.
	/// </summary>
	private int NextPixel()
	{
		if (remainingPixels == 0)
		{
			return EndOfStream; // Close out the algorithm
		}

		--remainingPixels;

		if (position < pixels.Length)
		{
			// Return the next value and iterate the count
			return (pixels[position++] & 0xFF);
		}
		// Out of bounds, we're done.
		return 0xFF;
	}

	private void Output(int code, System.IO.Stream output)
	{
		// Masks off bits already written so earlier codes do not leak into this one.
		currentAccumulator &= masks[currentBits];
		// Perform the packing of data:
		if (currentBits > 0)
		{
			currentAccumulator |= (code << currentBits);
		}
		else
		{
			currentAccumulator = code;
		}

		currentBits += bitCount;
		while (currentBits >= 8)
		{ // Pull as many values off the binary stack as we can, convert them to bytes, and buffer them to the output.
			AddByte((byte)(currentAccumulator & 0xFF), output);
			currentAccumulator >>= 8;
			currentBits -= 8;
		}

		// If the next entry is going to be too big for the code size ...
		if (freeEntry > maxCode || clearFlag)
		{
			if (clearFlag)
			{
				// Hold onto our next-code-size temporarily while we reset it back.
				maxCode = MaxCode(bitCount = initialBits);// Start as the original code size.
				clearFlag = false;
			}
			else
			{
				// ... increase the code size.
				++bitCount;
				// At 12 bits the size stops growing: maxCode 4096 is never exceeded, so only a
				// clear code resets it.
				if (bitCount == maxBits)
				{
					maxCode = maxMaxCode;
				}
				else
				{
					maxCode = MaxCode(bitCount);
				}
			}
		}

		if (code == endOfInfoCode)
		{
			// If we generated this token, pack and output the remaining contents of the packing stack and output it.
			while (currentBits > 0)
			{
				AddByte((byte)(currentAccumulator & 0xFF), output);
				currentAccumulator >>= 8;
				currentBits -= 8;
			}

			FlushBytes(output);
		}
	}
}
