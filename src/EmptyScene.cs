/// <summary>
/// A scene that has no content of its own.
/// </summary>
public sealed class EmptyScene {
}
