/// <summary>
/// Creates one of each bank and service at construction, and Assets reads these fields through
/// GameLogic.Instance.Services.
/// </summary>
public sealed class ServiceContainer
{
	public TextureBank Textures = new TextureBank();

	public FontBank Fonts = new FontBank();

	public SoundBank Sounds = new SoundBank();

	public CameraService CameraState = new CameraService();

	public UiService UiState = new UiService();

	public ShaderBank RendererState = new ShaderBank();
}
