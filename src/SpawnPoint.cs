/// <summary>
/// Stores a position, a radius that defaults to 1, and an IsFixed flag that defaults to false.
/// </summary>
public sealed class SpawnPoint
{
	public Vector2 Position;

	public float Radius;

	public bool IsFixed;

	public SpawnPoint(Vector2 position, float radius = 1f, bool isFixed = false)
	{
		Position = position;
		Radius = radius;
		IsFixed = isFixed;
	}
}
