using System.Collections.Generic;
using System.Linq;
using Xunit;

public class BidirectionalMapTests
{
	[Fact]
	public void LooksUpFromEitherSide()
	{
		var map = new BidirectionalMap<string, int>();
		map.Add("a", 1);
		map.Add("b", 2);
		Assert.Equal(2, map.GetSecond("b").Value());
		Assert.Equal("a", map.GetFirst(1).Value());
		Assert.False(map.GetSecond("c").HasValue());
		Assert.False(map.GetFirst(3).HasValue());
		Assert.Equal(new[] { "a", "b" }, map.Select(pair => pair.Key).OrderBy(k => k));
	}

	[Fact]
	public void ReAddingAKeyLeavesTheOldPartnerMappedBack()
	{
		var map = new BidirectionalMap<string, int>();
		map.Add("a", 1);
		map.Add("a", 2);
		Assert.Equal(2, map.GetSecond("a").Value());
		Assert.Equal("a", map.GetFirst(2).Value());
		Assert.Equal("a", map.GetFirst(1).Value());
		Assert.Single(map);
	}
}
