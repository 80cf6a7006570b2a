/*
 * Drives the mixer directly and checks the samples it writes. Each test gets a new GameLogic whose
 * settings live in its own directory, so volumes start at their defaults. DeviceId is non-zero so
 * that Audio.Play adds voices to the mixed list. Dispose clears that shared list and resets
 * DeviceId, so a looping voice cannot leak into later tests.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using Xunit;

/// <summary>
/// The mixer as SDL's callback runs it, over voices that Audio.Play starts. DeviceId is set as if a
/// device were open; no device is, so locking it does nothing.
/// </summary>
public class AudioTests : IDisposable
{
	/// <summary>
	/// xUnit builds a new instance for every test, so each test writes its settings and sounds into
	/// a fresh directory.
	/// </summary>
	readonly string directory = TestGame.NewDataDirectory();

	public AudioTests()
	{
		GameLogic.Instance = new GameLogic();
		GameLogic.Instance.Settings = new GameSettings(Path.Combine(directory, "settings.cfg"));
		AudioBatchFactory.DeviceId = 1;
	}

	public void Dispose()
	{
		AudioBatchFactory.Begin().Voices.Clear();
		AudioBatchFactory.DeviceId = 0;
	}

	static short[] Mix(int count)
	{
		short[] buffer = new short[count];
		GCHandle pinned = GCHandle.Alloc(buffer, GCHandleType.Pinned);
		// The length is given in bytes, two per short. The array stays pinned across the call
		// because the mixer writes through a raw pointer.
		AudioBatchFactory.Mix(IntPtr.Zero, pinned.AddrOfPinnedObject(), count * 2);
		pinned.Free();
		return buffer;
	}

	Sound Wav(params short[] samples)
	{
		string path = Path.Combine(directory, Guid.NewGuid().ToString("N"));
		// Samples are saved at the mixer's own rate, since WaveFile.Load refuses any other. The
		// sound is then loaded by the bare path, without the extension.
		WaveFile.Save(path + ".wav", AudioBatchFactory.SampleRate, samples);
		return aan.Load(path);
	}

	static string Ogg(string name)
	{
		return Path.Combine(AppContext.BaseDirectory, "Data", name);
	}

	[Fact]
	public void WaveFileSavesAndLoadsTheSameSamplesAndRefusesOtherRatesAndOddCounts()
	{
		string path = Path.Combine(directory, "a.wav");
		short[] samples = { 1, -2, 300, short.MinValue };
		WaveFile.Save(path, AudioBatchFactory.SampleRate, samples);
		WaveFile wave = WaveFile.Load(path);
		// Four samples stored as two channels make two interleaved stereo frames.
		Assert.Equal(2u, wave.Channels);
		Assert.Equal(2, wave.GetFrameCount());
		short[] loaded = new short[4];
		Buffer.BlockCopy(wave.Data, 0, loaded, 0, 8);
		Assert.Equal(samples, loaded);

		WaveFile.Save(path, 22050, samples);
		// A foreign rate is refused when loading, not when saving, while an odd sample count
		// cannot split into stereo frames and is refused at save.
		Assert.Equal("Unsupported sample rate 22050", Assert.Throws<DebugAbortException>(() => WaveFile.Load(path)).Message);
		Assert.Throws<DebugAbortException>(() => WaveFile.Save(path, AudioBatchFactory.SampleRate, new short[3]));
	}

	[Fact]
	public void AVoiceMixesItsSamplesScaledByItsVolumeAndTheSettingsThenEnds()
	{
		Sound sound = Wav(1000, -1000, 2000, -2000);
		AudioHandle effect = Audio.Play(sound, false, 0.5f);
		// Effects follow SoundEffectsVolume, 0.5 by default, and the master volume.
		Assert.Equal(new short[] { 250, -250, 500, -500, 0, 0 }, Mix(6));
		Assert.Empty(AudioBatchFactory.Begin().Voices);
		Assert.False(AudioBatchFactory.Begin().IsVoiceActive(effect));

		GameLogic.Instance.Settings.MasterVolume.SetAndSave(0.5f);
		sound.Settings = SoundCategory.Music;
		Audio.Play(sound);
		// With Play's default volume, the music category and a halved master volume together scale
		// by 0.5, so 1000 gives 500.
		Assert.Equal(new short[] { 500, -500, 1000, -1000 }, Mix(4));
	}

	[Fact]
	public void ALoopingVoiceWrapsAndStaysActive()
	{
		AudioHandle voice = Audio.Play(Wav(10, 20, 30, 40), true);
		// Four samples repeat across ten at half volume (10 becomes 5). The voice is never
		// removed.
		Assert.Equal(new short[] { 5, 10, 15, 20, 5, 10, 15, 20, 5, 10 }, Mix(10));
		Assert.True(AudioBatchFactory.Begin().IsVoiceActive(voice));
		Assert.Contains(voice, AudioBatchFactory.Begin().Voices);
	}

	[Fact]
	public void AVoiceStartedAtZeroFadesInAndAFadeOutReachesZeroAndEndsIt()
	{
		short[] samples = new short[882];
		Array.Fill(samples, (short)1000);
		AudioHandle voice = Audio.Play(Wav(samples), true, 0f);
		// One call of 882 samples is 441 frames, 0.01 s.
		using (AudioBatch batch = AudioBatchFactory.Begin())
		{
			batch.FadeIn(voice, 0.01f);
		}
		// The first call runs the whole 0.01 s fade from level 0. The next call starts at full
		// level: 1000 × the 0.5 effects volume gives 500.
		Assert.Equal(0, Mix(882)[0]);
		Assert.Equal(500, Mix(882)[0]);
		using (AudioBatch batch = AudioBatchFactory.Begin())
		{
			batch.FadeOut(voice, 0.02f);
		}
		Mix(882);
		// A 0.02 s fade spans two calls, so it is halfway after one and still active. After the
		// second it reaches 0 and the voice is removed.
		Assert.Equal(0.5f, voice.FadeLevel, 3);
		Assert.True(AudioBatchFactory.Begin().IsVoiceActive(voice));
		Mix(882);
		Assert.Equal(0f, voice.FadeLevel);
		Assert.False(AudioBatchFactory.Begin().IsVoiceActive(voice));
		Assert.Empty(AudioBatchFactory.Begin().Voices);
	}

	[Fact]
	public void WithoutADeviceAVoicePlaysNothingAndIsNotMixed()
	{
		AudioBatchFactory.DeviceId = 0;
		AudioHandle voice = Audio.Play(Wav(1000, 1000));
		// Without a device, Play gives a NullAudioSink cursor. The voice reports active but is
		// never put in the list the mixer walks.
		Assert.IsType<NullAudioSink>(voice.SourceCursor);
		Assert.True(AudioBatchFactory.Begin().IsVoiceActive(voice));
		Assert.Empty(AudioBatchFactory.Begin().Voices);
	}

	[Fact]
	public void AnOggVoiceStreamsUntilItsEndOrWrapsWhenLooping()
	{
		Sound sound = aan.Load(Ogg("stereo"));
		Assert.IsType<NativeResourceFactory>(sound.Source);
		// The file holds 0.1 s, 4410 frames; 8820 frames of buffer hold it whole.
		AudioHandle once = Audio.Play(sound);
		// 17640 samples are 8820 frames, twice the file. So everything from sample 9000, past its
		// 8820 samples, must be silent, and the finished voice releases its Vorbis handle.
		short[] mixed = Mix(17640);
		Assert.Contains(mixed, sample => Math.Abs((int)sample) > 1000);
		Assert.All(mixed[9000..], sample => Assert.Equal(0, sample));
		Assert.Empty(AudioBatchFactory.Begin().Voices);
		Assert.Equal(IntPtr.Zero, ((NativeHandle)once.SourceCursor).VorbisFile);

		Audio.Play(sound, true);
		mixed = Mix(17640);
		// When looping, the second half carries sound again and the voice stays listed.
		Assert.Contains(mixed[9000..], sample => Math.Abs((int)sample) > 1000);
		Assert.Single(AudioBatchFactory.Begin().Voices);
	}

	[Fact]
	public void AnOggFileThatIsMissingOrHasAnotherChannelCountOrRateIsRefused()
	{
		Assert.Throws<DebugAbortException>(() => new NativeResourceFactory { Source = Ogg("missing.ogg") }.CreateCursor());
		// Each refusal happens when the cursor is made, not when the factory is built, and each
		// gives its own message.
		Assert.Equal("E2898: Graphics launch error: Expecting version 2, got: 1", Assert.Throws<DebugAbortException>(() => new NativeResourceFactory { Source = Ogg("mono.ogg") }.CreateCursor()).Message);
		Assert.Equal("E2899: Graphics launch error: Expecting status 'NothingYet', got: 22050", Assert.Throws<DebugAbortException>(() => new NativeResourceFactory { Source = Ogg("rate22050.ogg") }.CreateCursor()).Message);
	}
}
