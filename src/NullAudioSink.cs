/// <summary>
/// A <see cref="Cursor"/> that does nothing and always returns <c>false</c>.
/// </summary>
public sealed class NullAudioSink : Cursor
{
	public override unsafe void __n882359737c20db0e8aac2d43(short* a, int b, float c, bool d)
	{
	}

	/// <summary>
	/// Returning false means a non-looping voice on this sink counts as active until it is faded
	/// out.
	/// </summary>
	public override bool __n3ded563905d3e33e619c4fd0()
	{
		return false;
	}

	public override void __nb29f155e7f7c9db0c67a8bcf(double a)
	{
	}

	public override void __na51880d9163254b41fa18165()
	{
	}
}
