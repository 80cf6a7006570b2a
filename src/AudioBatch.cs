/// <summary>
/// Tracks the voices that are currently playing.
/// </summary>
public sealed class AudioBatch : System.IDisposable
{
	public float Volume;

	public float Pitch;

	public float Pan;

	public readonly System.Collections.Generic.List<AudioHandle> Voices = new System.Collections.Generic.List<AudioHandle>();

	public System.Collections.Generic.List<short> sampleBuffer = new System.Collections.Generic.List<short>();

	/// <summary>
	/// Only unlocks the device; voices are neither stopped nor cleared.
	/// </summary>
	void System.IDisposable.Dispose()
	{
		SDL2.SDL.SDL_UnlockAudioDevice(AudioBatchFactory.DeviceId);
	}

	public AudioHandle AddVoice(MeshBase source, float volume, SoundCategory settings, bool looping)
	{
		AudioHandle handle;
		handle = new AudioHandle();
		handle.Volume = volume;
		handle.Category = settings;
		handle.Looping = looping;
		// A handle is added to Voices only when DeviceId is above 0.
		if (AudioBatchFactory.DeviceId > 0)
		{
			handle.SourceCursor = source.CreateCursor();
			Voices.Add(handle);
		}
		else
		{
			// Dummy player because sound is not initialized. We create one anyway so the rest of the code doesn't
			// have to check the validity of our synth handles.
			handle.SourceCursor = AudioBatchFactory.DummySource.CreateCursor();
		}
		return handle;
	}

	/// <summary>
	/// The old source gets Release before the new one takes its place.
	/// </summary>
	public void ReplaceVoiceSource(AudioHandle handle, Cursor source)
	{
		handle.SourceCursor.Release();
		handle.SourceCursor = source;
	}

	public void SetVoiceParameter(AudioHandle handle, double value)
	{
		handle.SourceCursor.Seek(value);
	}

	/// <summary>
	/// Looping voices never count as finished. A voice also ends once a fade out, with FadeRate below 0,
	/// has brought FadeLevel to 0.
	/// </summary>
	public bool IsVoiceActive(AudioHandle handle)
	{
		var finished = !handle.Looping && handle.SourceCursor.IsFinished();
		var fadedOut = handle.FadeRate < 0 && handle.FadeLevel == 0;
		return (!finished && !fadedOut);
	}

	public bool IsVoiceLooping(AudioHandle handle)
	{
		return handle.Looping;
	}

	/// <summary>
	/// FadeLevel restarts at 0 and the rate is 1/seconds, so 0.5 s gives 2.
	/// </summary>
	public void FadeIn(AudioHandle handle, float seconds)
	{
		handle.FadeLevel = 0;
		handle.FadeRate = 1f / seconds;
	}

	/// <summary>
	/// Keeps the current FadeLevel, and 2 s gives a rate of -0.5.
	/// </summary>
	public void FadeOut(AudioHandle handle, float seconds)
	{
		handle.FadeRate = -1f / seconds;
	}

	public void RemoveVoice(AudioHandle handle)
	{
		Voices.Remove(handle);
	}
}
