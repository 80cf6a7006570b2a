/// <summary>
/// An empty sealed class with no members.
/// </summary>
public sealed class Placeholder
{
}
