/// <summary>
/// Every service is created with the container, so none starts out null.
/// </summary>
public sealed class ServiceContainer
{
	public abm Textures = new abm();

	public da Fonts = new da();

	public SoundBank Sounds = new SoundBank();

	public bp CameraState = new bp();

	public acb UiState = new acb();

	public cw RendererState = new cw();
}
