/// <summary>
/// Every service is created with the container, so none starts out null.
/// </summary>
public sealed class ServiceContainer
{
	public abm InputState = new abm();

	public da WorldState = new da();

	public SoundBank Sounds = new SoundBank();

	public bp CameraState = new bp();

	public acb UiState = new acb();

	public cw RendererState = new cw();
}
