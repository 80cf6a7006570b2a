/// <summary>
/// A <see cref="Cursor"/> that does nothing and always returns <c>false</c>.
/// </summary>
public sealed class NullAudioSink : Cursor
{
	public override unsafe void MixInto(short* a, int b, float c, bool d)
	{
	}

	/// <summary>
	/// Returning false means a non-looping voice on this sink counts as active until it is faded
	/// out.
	/// </summary>
	public override bool IsFinished()
	{
		return false;
	}

	public override void Seek(double a)
	{
	}

	public override void Release()
	{
	}
}
