using System;

/// <summary>
/// A point in time, in UTC ticks.
/// </summary>
public struct Time
{
	private readonly long ticks;

	public static readonly Time MinValue = new Time(DateTime.MinValue.Ticks);

	public Time(long ticks)
	{
		this.ticks = ticks;
	}

	public static Time Now()
	{
		return new Time(DateTime.UtcNow.Ticks);
	}

	public static Duration operator -(Time a, Time b)
	{
		return new Duration(a.ticks - b.ticks);
	}
}

/// <summary>
/// The span between two times, in ticks.
/// </summary>
public struct Duration
{
	private readonly long ticks;

	public Duration(long ticks)
	{
		this.ticks = ticks;
	}

	public double ToSeconds()
	{
		return ticks / (double)TimeSpan.TicksPerSecond;
	}

	public double TotalMilliseconds()
	{
		return ticks / (double)TimeSpan.TicksPerMillisecond;
	}
}
