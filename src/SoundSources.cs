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
/// AudioBatchFactory.dhj.
/// </summary>
public abstract unsafe class Cursor
{
	/// <summary>
	/// Adds the next count samples, scaled by volume, to the buffer; a looping voice starts over
	/// at its end.
	/// </summary>
	public abstract void __n882359737c20db0e8aac2d43(short* buffer, int count, float volume, bool loop);

	/// <summary>
	/// True once every sample has been read.
	/// </summary>
	public abstract bool __n3ded563905d3e33e619c4fd0();

	/// <summary>
	/// Moves to a time, in seconds.
	/// </summary>
	public abstract void __nb29f155e7f7c9db0c67a8bcf(double seconds);

	/// <summary>
	/// Frees what the cursor holds.
	/// </summary>
	public abstract void __na51880d9163254b41fa18165();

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
/// A cursor over the samples of a MeshIndexedBase; dhz is the next sample to read.
/// </summary>
public sealed unsafe class adj : Cursor
{
	public MeshIndexedBase dhy;

	public int dhz;

	public override void __n882359737c20db0e8aac2d43(short* buffer, int count, float volume, bool loop)
	{
		short[] samples = dhy.Indices;
		for (int i = 0; i < count; i++)
		{
			if (dhz >= samples.Length)
			{
				if (!loop || samples.Length == 0)
				{
					return;
				}
				dhz = 0;
			}
			MixSample(buffer + i, samples[dhz++], volume);
		}
	}

	public override bool __n3ded563905d3e33e619c4fd0()
	{
		return dhz >= dhy.Indices.Length;
	}

	/// <summary>
	/// A time past the end wraps around, as a looping voice would have.
	/// </summary>
	public override void __nb29f155e7f7c9db0c67a8bcf(double seconds)
	{
		long frames = dhy.Indices.Length / 2;
		dhz = frames == 0 ? 0 : (int)((long)(seconds * AudioBatchFactory.dhj) % frames) * 2;
	}

	public override void __na51880d9163254b41fa18165()
	{
	}
}

/// <summary>
/// A cursor that streams an Ogg Vorbis file through libvorbisfile; bqw is the open file.
/// </summary>
public sealed unsafe class NativeHandle : Cursor
{
	public IntPtr bqw;

	private bool finished;

	private byte[] decoded = new byte[0];

	public override void __n882359737c20db0e8aac2d43(short* buffer, int count, float volume, bool loop)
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
				int read = VorbisFileNative.ov_read(bqw, bytes + filled, count * 2 - filled, 0, 2, 1, out bitstream);
				if (read > 0)
				{
					filled += read;
					rewound = false;
				}
				else if (read == 0 && loop && !rewound)
				{
					// At the end a looping voice starts over; an empty file stops after one try.
					VorbisFileNative.ov_time_seek(bqw, 0);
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

	public override bool __n3ded563905d3e33e619c4fd0()
	{
		return finished;
	}

	public override void __nb29f155e7f7c9db0c67a8bcf(double seconds)
	{
		VorbisFileNative.ov_time_seek(bqw, seconds);
		finished = false;
	}

	public override void __na51880d9163254b41fa18165()
	{
		VorbisFileNative.ov_clear(bqw);
		System.Runtime.InteropServices.Marshal.FreeHGlobal(bqw);
		bqw = IntPtr.Zero;
	}
}
