using Xunit;

public class IntRectTests
{
	[Fact]
	public void CreateTakesXRangeThenYRange()
	{
		IntRect rect = IntRect.Create(1, 5, 2, 9);
		Assert.Equal(1, rect.MinX);
		Assert.Equal(5, rect.MaxX);
		Assert.Equal(2, rect.MinY);
		Assert.Equal(9, rect.MaxY);
		Assert.Equal(4, rect.Width());
		Assert.Equal(7, rect.Height());
	}

	[Fact]
	public void EmptyOnlyWhenASideIsZero()
	{
		Assert.True(IntRect.Create(3, 3, 0, 10).IsEmpty());
		Assert.True(IntRect.Create(0, 10, 4, 4).IsEmpty());
		Assert.False(IntRect.Create(5, 1, 0, 10).IsEmpty());
		Assert.False(IntRect.Create(0, 1, 0, 1).IsEmpty());
	}
}
