using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// A value that may be missing. It enumerates as zero or one item, and a plain value or
/// MaybeHelper.None converts to it.
/// </summary>
public struct Maybe<T> : IEnumerable<T>, IEquatable<Maybe<T>>
{
	private readonly bool hasValue;

	private readonly T value;

	private Maybe(T value)
	{
		hasValue = true;
		this.value = value;
	}

	public bool HasValue()
	{
		return hasValue;
	}

	public T Value()
	{
		if (!hasValue)
		{
			throw new DebugAbortException("Maybe has no value");
		}
		return value;
	}

	public T ValueOrDefault(T fallback)
	{
		return hasValue ? value : fallback;
	}

	public bool TryGetValue(out T result)
	{
		result = value;
		return hasValue;
	}

	/// <summary>
	/// Maps the value, if there is one.
	/// </summary>
	public Maybe<U> Map<U>(Func<T, U> map)
	{
		return hasValue ? new Maybe<U>(map(value)) : default(Maybe<U>);
	}

	public static implicit operator Maybe<T>(T value)
	{
		return new Maybe<T>(value);
	}

	public static implicit operator Maybe<T>(MaybeHelper.NoneValue none)
	{
		return default(Maybe<T>);
	}

	public static bool operator ==(Maybe<T> a, Maybe<T> b) => a.Equals(b);
	public static bool operator !=(Maybe<T> a, Maybe<T> b) => !a.Equals(b);

	public bool Equals(Maybe<T> other)
	{
		return hasValue == other.hasValue && (!hasValue || EqualityComparer<T>.Default.Equals(value, other.value));
	}

	public override bool Equals(object obj) => obj is Maybe<T> other && Equals(other);
	public override int GetHashCode() => hasValue ? EqualityComparer<T>.Default.GetHashCode(value) : 0;
	public override string ToString() => hasValue ? "Some(" + value + ")" : "None";

	public IEnumerator<T> GetEnumerator()
	{
		if (hasValue)
		{
			yield return value;
		}
	}

	IEnumerator IEnumerable.GetEnumerator()
	{
		return GetEnumerator();
	}
}

public static class MaybeHelper
{
	/// <summary>
	/// Converts to an empty Maybe of any type.
	/// </summary>
	public struct NoneValue
	{
	}

	public static readonly NoneValue None = new NoneValue();

	public static Maybe<T> Some<T>(T value)
	{
		return value;
	}
}

public static class DictionaryLookup
{
	public static Maybe<V> TryGetValue<K, V>(IDictionary<K, V> dictionary, K key)
	{
		V value;
		if (dictionary.TryGetValue(key, out value))
		{
			return value;
		}
		return MaybeHelper.None;
	}

	/// <summary>
	/// The element at index, or nothing when the index lies outside the array.
	/// </summary>
	public static Maybe<T> TryGetAt<T>(T[] array, int index)
	{
		if (index >= 0 && index < array.Length)
		{
			return array[index];
		}
		return MaybeHelper.None;
	}

	/// <summary>
	/// The values that are present, in order.
	/// </summary>
	public static IEnumerable<T> SelectValues<T>(IEnumerable<Maybe<T>> values)
	{
		foreach (Maybe<T> value in values)
		{
			foreach (T present in value)
			{
				yield return present;
			}
		}
	}
}
