using Foundation;
using _ = Foundation._;

/// <summary>
/// Produces a value of type T on demand through one getter.
/// </summary>
public interface IValueSource<T>
{
    T GetValue();
}
