namespace KomponentIII
{
	/// <summary>
	/// The cells from Start up to but not including End, on both axes.
	/// </summary>
	public struct Range2
	{
		public Index2 Start;

		public Index2 End;

		public static readonly Range2 Empty = new Range2(Index2.Zero, Index2.Zero);

		public Range2(Index2 start, Index2 end)
		{
			Start = start;
			End = end;
		}
	}
}
