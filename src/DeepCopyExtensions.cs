using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Contains extension methods on arrays and lists for deep copies.
/// </summary>
public static class DeepCopyExtensions
{
  /// <summary>
  /// Makes a deep copy of each element in the specified array and returns the copy.
  /// </summary>
  /// <typeparam name="T">The element type.</typeparam>
  /// <param name="values">The array to copy.</param>
  /// <returns>The deep copy of the array.</returns>
  public static T[] CopyArray<T>(this T[] values)
    where T : IValueSource<T>
    => values.Select(v => v.GetValue()).ToArray();

  /// <summary>
  /// Makes a deep copy of each element in the specified list and returns the copy.
  /// </summary>
  /// <typeparam name="T">The element type.</typeparam>
  /// <param name="values">The list to copy.</param>
  /// <returns>The deep copy of the list.</returns>
  public static List<T> CopyList<T>(this List<T> values)
    where T : IValueSource<T>
    => values.Select(v => v.GetValue()).ToList();

  /// <summary>
  /// Makes a deep copy of the object in this option, if there is one, and returns a new option with that copy.
  /// </summary>
  /// <typeparam name="T">The type of object stored in the option.</typeparam>
  /// <param name="value">This.</param>
  /// <returns>The deep copy of this option.</returns>
  public static Maybe<T> CopyMaybe<T>(this Maybe<T> value)
    where T : IValueSource<T>
    => value.HasValue() ? MaybeHelper.Some(value.Value().GetValue()) : MaybeHelper.None;
}
