/// <summary>
/// A range of characters in a text field: Start is where it starts, End just past its end.
/// </summary>
public struct TextSelection
{
	public readonly int Start;

	public readonly int End;

	/// <summary>
	/// Nothing selected, with the caret before the first character.
	/// </summary>
	public static readonly TextSelection Empty = FromStartAndLength(0, 0);

	private TextSelection(int start, int end)
	{
		Start = start;
		End = end;
	}

	public int Length()
	{
		return End - Start;
	}

	public static TextSelection FromStartAndLength(int start, int length)
	{
		return new TextSelection(start, start + length);
	}
}
