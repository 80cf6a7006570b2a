/// <summary>
/// The game's hidden strings. A number stands for each of them; this table holds none of their
/// texts, so each number reads back as a token made of its digits.
/// </summary>
public static class StringTable
{
	public static string Get(int id)
	{
		return System.Math.Abs((long)id).ToString();
	}

	public static string dab(int id)
	{
		return Get(id);
	}
}
