using System.Collections.Generic;
using Xunit;

public class DeepCopyExtensionsTests
{
	sealed class Box : IValueSource<Box>
	{
		public int Value;

		public Box GetValue()
		{
			return new Box { Value = Value };
		}
	}

	[Fact]
	public void CopiesEachElementAndTheOptionalValue()
	{
		Box[] boxes = { new Box { Value = 1 }, new Box { Value = 2 } };
		Box[] array = boxes.CopyArray();
		List<Box> list = new List<Box>(boxes).CopyList();
		Assert.NotSame(boxes[0], array[0]);
		Assert.Equal(2, array[1].Value);
		Assert.NotSame(boxes[1], list[1]);
		Maybe<Box> some = boxes[0];
		Assert.NotSame(boxes[0], some.CopyMaybe().Value());
		Assert.False(default(Maybe<Box>).CopyMaybe().HasValue());
	}
}
