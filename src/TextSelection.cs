/// <summary>
/// A range of characters in a text field: cmz is where it starts, cna just past its end.
/// </summary>
public struct zl
{
	public readonly int cmz;

	public readonly int cna;

	/// <summary>
	/// Nothing selected, with the caret before the first character.
	/// </summary>
	public static readonly zl cnb = cnd(0, 0);

	private zl(int start, int end)
	{
		cmz = start;
		cna = end;
	}

	public int cnc()
	{
		return cna - cmz;
	}

	public static zl cnd(int start, int length)
	{
		return new zl(start, start + length);
	}
}
