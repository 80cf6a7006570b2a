namespace Foundation
{
	/// <summary>
	/// Named by the files' using aliases; it has no members.
	/// </summary>
	public static class _
	{
	}
}
