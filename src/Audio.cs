using System;
using System.Collections.Generic;
using System.IO;
using SDL2;

/// <summary>
/// A loaded sound: its samples and which volume setting it follows.
/// </summary>
public sealed class Sound
{
	public MeshBase Source;

	public SoundCategory Settings;
}

/// <summary>
/// The volume setting a sound follows, besides the master volume.
/// </summary>
public enum SoundCategory : int
{
	SoundEffects = 0,
	Music = 1,
}

/// <summary>
/// A playing voice: Category is the volume setting it follows, FadeLevel its fade level from 0 to 1
/// and FadeRate how fast that level changes, per second.
/// </summary>
public sealed class AudioHandle
{
	public Cursor SourceCursor;

	public float Volume;

	public SoundCategory Category;

	public bool Looping;

	public float FadeLevel = 1f;

	public float FadeRate;
}

public static class Audio
{
	/// <summary>
	/// Starts a voice of the sound; volume is its starting fade level (FadeLevel), which FadeIn and
	/// FadeOut then move, so a voice started at 0 and faded in is heard.
	/// </summary>
	public static AudioHandle Play(Sound sound, bool looping = false, float volume = 1f)
	{
		using (AudioBatch batch = AudioBatchFactory.Begin())
		{
			AudioHandle handle = batch.AddVoice(sound.Source, 1f, sound.Settings, looping);
			handle.FadeLevel = volume;
			return handle;
		}
	}
}

/// <summary>
/// The SDL audio device and the one batch of voices it mixes. DeviceId is the device, 0 when none
/// could be opened.
/// </summary>
public static class AudioBatchFactory
{
	public static uint DeviceId;

	/// <summary>
	/// The sample rate of the device and of every sound.
	/// </summary>
	public static readonly int SampleRate = 44100;

	/// <summary>
	/// The source of the voices made while there is no device; they play nothing and never end.
	/// </summary>
	public static readonly MeshBase DummySource = new SilentSource();

	private static readonly AudioBatch batch = new AudioBatch();

	private static readonly SDL.SDL_AudioCallback callback = Mix;

	/// <summary>
	/// Locks the device, so the mixer waits until the batch is disposed.
	/// </summary>
	public static AudioBatch Begin()
	{
		SDL.SDL_LockAudioDevice(DeviceId);
		return batch;
	}

	/// <summary>
	/// Starts SDL's audio and opens the default device, stereo 16-bit at SampleRate. Without an audio
	/// driver or a device, DeviceId stays 0 and the game runs silent.
	/// </summary>
	public static void Open()
	{
		SDL.SDL_Init(SDL.SDL_INIT_AUDIO);
		SDL.SDL_AudioSpec desired = new SDL.SDL_AudioSpec
		{
			freq = SampleRate,
			format = SDL.AUDIO_S16SYS,
			channels = 2,
			samples = 1024,
			callback = callback,
		};
		SDL.SDL_AudioSpec obtained;
		DeviceId = SDL.SDL_OpenAudioDevice(IntPtr.Zero, 0, ref desired, out obtained, 0);
		if (DeviceId > 0)
		{
			SDL.SDL_PauseAudioDevice(DeviceId, 0);
		}
	}

	public static void Close()
	{
		if (DeviceId > 0)
		{
			SDL.SDL_CloseAudioDevice(DeviceId);
			DeviceId = 0;
		}
	}

	/// <summary>
	/// SDL calls this with the device locked. Each voice adds its samples with its volume, the
	/// volume settings and its fade; voices that have ended are removed and released.
	/// </summary>
	public static unsafe void Mix(IntPtr userdata, IntPtr stream, int length)
	{
		short* buffer = (short*)stream;
		int count = length / 2;
		new Span<short>(buffer, count).Clear();
		GameSettings settings = GameLogic.Instance.Settings;
		float seconds = count / 2f / SampleRate;
		foreach (AudioHandle voice in batch.Voices.ToArray())
		{
			float setting = voice.Category == SoundCategory.Music ? settings.MusicVolume.ReadValue() : settings.SoundEffectsVolume.ReadValue();
			voice.SourceCursor.MixInto(buffer, count, voice.Volume * voice.FadeLevel * setting * settings.MasterVolume.ReadValue(), voice.Looping);
			voice.FadeLevel = Math.Max(0f, Math.Min(1f, voice.FadeLevel + voice.FadeRate * seconds));
			if (!batch.IsVoiceActive(voice))
			{
				batch.RemoveVoice(voice);
				voice.SourceCursor.Release();
			}
		}
	}

	private sealed class SilentSource : MeshBase
	{
		public override Cursor CreateCursor()
		{
			return new NullAudioSink();
		}
	}
}

/// <summary>
/// Loads sounds from Content/Sounds.
/// </summary>
public static class aan
{
	/// <summary>
	/// The WAV file of that name, read whole, or else the Ogg Vorbis file, streamed as it plays.
	/// A mono WAV is made stereo.
	/// </summary>
	public static Sound Load(string name)
	{
		string path = Path.Combine(Palette2.ContentDirectory, "Sounds", name);
		if (!File.Exists(path + ".wav"))
		{
			return new Sound { Source = new NativeResourceFactory { Source = path + ".ogg" } };
		}
		WaveFile wave = WaveFile.Load(path + ".wav");
		short[] samples = new short[wave.GetFrameCount() * 2];
		for (int frame = 0; frame < wave.GetFrameCount(); frame++)
		{
			for (int channel = 0; channel < 2; channel++)
			{
				int index = frame * (int)wave.Channels + (wave.Channels == 2 ? channel : 0);
				samples[frame * 2 + channel] = BitConverter.ToInt16(wave.Data, index * 2);
			}
		}
		return new Sound { Source = new MeshIndexedBase { Indices = samples } };
	}
}
