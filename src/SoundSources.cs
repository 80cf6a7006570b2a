using System;

/// <summary>
/// A sound's samples; each voice that plays it reads them through a cursor of its own.
/// </summary>
public abstract class MeshBase
{
	public abstract Cursor CreateCursor();
}

/// <summary>
/// A playing voice's place in its samples. Samples are 16-bit, stereo, at
/// AudioBatchFactory.SampleRate.
/// </summary>
public abstract unsafe class Cursor
{
	/// <summary>
	/// Adds the next count samples, scaled by volume, to the buffer; a looping voice starts over
	/// at its end.
	/// </summary>
	public abstract void MixInto(short* buffer, int count, float volume, bool loop);

	/// <summary>
	/// True once every sample has been read.
	/// </summary>
	public abstract bool IsFinished();

	/// <summary>
	/// Moves to a time, in seconds.
	/// </summary>
	public abstract void Seek(double seconds);

	/// <summary>
	/// Frees what the cursor holds.
	/// </summary>
	public abstract void Release();

	/// <summary>
	/// Adds a sample to what the buffer holds, clipped to 16 bits.
	/// </summary>
	protected static void MixSample(short* target, short sample, float volume)
	{
		int mixed = *target + (int)(sample * volume);
		*target = (short)Math.Max(short.MinValue, Math.Min(short.MaxValue, mixed));
	}
}

/// <summary>
/// A cursor over the samples of a MeshIndexedBase; Position is the next sample to read.
/// </summary>
public sealed unsafe class SampleCursor : Cursor
{
	public MeshIndexedBase Source;

	public int Position;

	public override void MixInto(short* buffer, int count, float volume, bool loop)
	{
		short[] samples = Source.Indices;
		for (int i = 0; i < count; i++)
		{
			if (Position >= samples.Length)
			{
				if (!loop || samples.Length == 0)
				{
					return;
				}
				Position = 0;
			}
			MixSample(buffer + i, samples[Position++], volume);
		}
	}

	public override bool IsFinished()
	{
		return Position >= Source.Indices.Length;
	}

	/// <summary>
	/// A time past the end wraps around, as a looping voice would have.
	/// </summary>
	public override void Seek(double seconds)
	{
		long frames = Source.Indices.Length / 2;
		Position = frames == 0 ? 0 : (int)((long)(seconds * AudioBatchFactory.SampleRate) % frames) * 2;
	}

	public override void Release()
	{
	}
}

/// <summary>
/// A cursor that streams an Ogg Vorbis file through libvorbisfile; VorbisFile is the open file.
/// </summary>
public sealed unsafe class NativeHandle : Cursor
{
	public IntPtr VorbisFile;

	private bool finished;

	private byte[] decoded = new byte[0];

	public override void MixInto(short* buffer, int count, float volume, bool loop)
	{
		if (decoded.Length < count * 2)
		{
			decoded = new byte[count * 2];
		}
		int filled = 0;
		bool rewound = false;
		fixed (byte* bytes = decoded)
		{
			while (filled < count * 2)
			{
				int bitstream;
				int read = VorbisFileNative.ov_read(VorbisFile, bytes + filled, count * 2 - filled, 0, 2, 1, out bitstream);
				if (read > 0)
				{
					filled += read;
					rewound = false;
				}
				else if (read == 0 && loop && !rewound)
				{
					// At the end a looping voice starts over; an empty file stops after one try.
					VorbisFileNative.ov_time_seek(VorbisFile, 0);
					rewound = true;
				}
				else
				{
					finished = read == 0;
					break;
				}
			}
			short* samples = (short*)bytes;
			for (int i = 0; i < filled / 2; i++)
			{
				MixSample(buffer + i, samples[i], volume);
			}
		}
	}

	public override bool IsFinished()
	{
		return finished;
	}

	public override void Seek(double seconds)
	{
		VorbisFileNative.ov_time_seek(VorbisFile, seconds);
		finished = false;
	}

	public override void Release()
	{
		VorbisFileNative.ov_clear(VorbisFile);
		System.Runtime.InteropServices.Marshal.FreeHGlobal(VorbisFile);
		VorbisFile = IntPtr.Zero;
	}
}
