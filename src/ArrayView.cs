/// <summary>
/// The first Count() items of an array.
/// </summary>
public struct ArrayView<T>
{
	private readonly T[] items;

	private readonly int count;

	public ArrayView(T[] items, int count)
	{
		this.items = items;
		this.count = count;
	}

	public T[] Items()
	{
		return items;
	}

	public int Count()
	{
		return count;
	}
}
