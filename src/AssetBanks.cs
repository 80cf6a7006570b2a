/// <summary>
/// The game's textures, each loaded from Content/Objects under its field's name.
/// </summary>
public sealed class TextureBank
{
	/// <summary>
	/// A white pixel; it is also the placeholder the canvas binds when nothing else is bound.
	/// </summary>
	public Texture WhitePixel;

	public Texture RadioOn;

	public Texture RadioOff;

	public Texture placeholderPanel;

	public Texture browseIcon;

	public Texture bundleIcon;

	public Texture bundlePrevIcon;

	public Texture novelty;

	public Texture fullscreenSquareMask;

	public Texture scrollUp;

	public Texture scrollDown;

	public SolitaireTextures solitaire = new SolitaireTextures();

	/// <summary>
	/// The puzzle board: the charge marker, the output blink, the beam's shadow and body, and an
	/// input's hex.
	/// </summary>
	public Texture cwd;

	public Texture cwl;

	public Texture cwu;

	public Texture cwv;

	public Texture cxg;

	/// <summary>
	/// The instruction icons.
	/// </summary>
	public InstructionTextures cxw = new InstructionTextures();

	/// <summary>
	/// An input's outline edge on each of the six sides.
	/// </summary>
	public Texture[] cxx = new Texture[6];

	/// <summary>
	/// A beam facing each of the six directions.
	/// </summary>
	public Texture[] cxy = new Texture[6];
}

public sealed class SolitaireTextures
{
	public Texture key;
	public Texture help1;
	public Texture help2;
	public Texture help3;
	public Texture help4;
	public Texture cardGround;
	public Texture cardGroundInverted;
	public Texture jack;
	public Texture queen;
	public Texture king;
	public Texture ace;
	public Texture jackInverted;
	public Texture queenInverted;
	public Texture kingInverted;
	public Texture aceInverted;
	public Texture jackInvertedHeld;
	public Texture queenInvertedHeld;
	public Texture kingInvertedHeld;
	public Texture aceInvertedHeld;
	public Texture spadeSmall;
	public Texture cupSmall;
	public Texture diamondSmall;
	public Texture clubSmall;
	public Texture cardBack;
	public Texture sparkle;
	public Texture cardSlot;
	public Texture noAssistBadge;
	public Texture solvedBanner;
}

public sealed class InstructionTextures
{
	public Texture cyc;
	public Texture cyd;
	public Texture cye;
	public Texture cyf;
	public Texture cyg;
	public Texture cyh;
	public Texture cyi;
	public Texture cyj;
	public Texture cyk;
	public Texture cyl;
	public Texture cym;
}

/// <summary>
/// The game's fonts.
/// </summary>
public sealed class FontBank
{
	public FontMetrics Regular;
	public FontMetrics Heading;
	public FontMetrics small;
	public FontMetrics large;
	public FontMetrics fntSmall;
	public FontMetrics fntDouble;
	public FontMetrics fntBig;
	public FontMetrics consoleLabel;
	public FontMetrics consoleText;
	public FontMetrics panelText;
	public FontMetrics shortLabel;
	public FontMetrics storyText;
}

/// <summary>
/// The shader programs: Text draws the canvas's text and shapes, Animation the Flash-export animations.
/// </summary>
public sealed class ShaderBank
{
	public ShaderProgram Text;

	public ShaderProgram Animation;
}

/// <summary>
/// A service the container holds; nothing reads it.
/// </summary>
public sealed class CameraService
{
}

/// <summary>
/// A service the container holds; nothing reads it.
/// </summary>
public sealed class UiService
{
}
