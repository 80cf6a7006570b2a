/// <summary>
/// Records an animated move: its source item, start position, target and elapsed time.
/// </summary>
public sealed class SolitaireAnimation
{
    public SolitaireItem Source;
    public Vector2 StartPosition;
    public SolitaireItem Target;
    public float currentTime;
}
