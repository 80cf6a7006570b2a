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
		SDL2.SDL.SDL_UnlockAudioDevice(AudioBatchFactory.dhg);
	}

	public AudioHandle AddVoice(MeshBase source, float volume, bo settings, bool looping)
	{
		AudioHandle handle;
		handle = new AudioHandle();
		handle.bcw = volume;
		handle.bcx = settings;
		handle.bcy = looping;
		// A handle is added to Voices only when dhg is above 0.
		if (AudioBatchFactory.dhg > 0)
		{
			handle.bcv = source.CreateCursor();
			Voices.Add(handle);
		}
		else
		{
			// Dummy player because sound is not initialized. We create one anyway so the rest of the code doesn't
			// have to check the validity of our synth handles.
			handle.bcv = AudioBatchFactory.dhk.CreateCursor();
		}
		return handle;
	}

	/// <summary>
	/// The old source gets __na51880d9163254b41fa18165 before the new one takes its place.
	/// </summary>
	public void ReplaceVoiceSource(AudioHandle handle, Cursor source)
	{
		handle.bcv.__na51880d9163254b41fa18165();
		handle.bcv = source;
	}

	public void SetVoiceParameter(AudioHandle handle, double value)
	{
		handle.bcv.__nb29f155e7f7c9db0c67a8bcf(value);
	}

	/// <summary>
	/// Looping voices never count as finished. A voice also ends once a fade out, with bda below 0,
	/// has brought bcz to 0.
	/// </summary>
	public bool IsVoiceActive(AudioHandle handle)
	{
		var finished = !handle.bcy && handle.bcv.__n3ded563905d3e33e619c4fd0();
		var fadedOut = handle.bda < 0 && handle.bcz == 0;
		return (!finished && !fadedOut);
	}

	public bool IsVoiceLooping(AudioHandle handle)
	{
		return handle.bcy;
	}

	/// <summary>
	/// bcz restarts at 0 and the rate is 1/seconds, so 0.5 s gives 2.
	/// </summary>
	public void FadeIn(AudioHandle handle, float seconds)
	{
		handle.bcz = 0;
		handle.bda = 1f / seconds;
	}

	/// <summary>
	/// Keeps the current bcz, and 2 s gives a rate of -0.5.
	/// </summary>
	public void FadeOut(AudioHandle handle, float seconds)
	{
		handle.bda = -1f / seconds;
	}

	public void RemoveVoice(AudioHandle handle)
	{
		Voices.Remove(handle);
	}
}
