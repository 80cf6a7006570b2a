using Xunit;

public class HexLayoutTests
{
	[Fact]
	public void ToPixelUsesAxialSpacing()
	{
		Assert.Equal(new Vector2(68, 60), HexLayout.Default.ToPixel(new Hex(1, 2)));
		Assert.Equal(new Vector2(-17 + 100, -30 + 50), HexLayout.Default.ToPixelWithOrigin(new Hex(0, -1), new Vector2(100, 50)));
	}

	[Fact]
	public void PixelToHexFindsEveryHexFromItsCentreAndNearItsEdges()
	{
		Vector2 origin = new Vector2(427, 292);
		for (int q = -7; q <= 7; q++)
		{
			for (int r = -7; r <= 7; r++)
			{
				Hex hex = new Hex(q, r);
				Vector2 centre = HexLayout.Default.ToPixelWithOrigin(hex, origin);
				Assert.Equal(hex, HexLayout.Default.PixelToHex(centre, origin));
				Assert.Equal(hex, HexLayout.Default.PixelToHex(centre + new Vector2(9, 7), origin));
				Assert.Equal(hex, HexLayout.Default.PixelToHex(centre + new Vector2(-9, -7), origin));
			}
		}
	}

	[Fact]
	public void CubeRoundingRebuildsTheCoordinateThatRoundedWorst()
	{
		// (0.42, 0.46) rounds to (0, 0) axis by axis, yet s = -0.88 rounds to -1: r has the
		// largest error, so it is rebuilt from q and s and the point lands in (0, 1).
		Assert.Equal(new Hex(0, 1), HexLayout.Default.PixelToHex(new Vector2(34 * (0.42f + 0.5f * 0.46f), 30 * 0.46f), Vector2.Zero));
		// With q the worst, q is rebuilt instead.
		Assert.Equal(new Hex(1, 0), HexLayout.Default.PixelToHex(new Vector2(34 * (0.46f + 0.5f * 0.42f), 30 * 0.42f), Vector2.Zero));
	}
}
