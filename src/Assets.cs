/// <summary>
/// Provides easy access to services used in game and menu logic.
/// </summary>
public static class Assets
{
/// <summary>
/// Each call re-reads GameLogic.Instance.Services and nothing here is cached, so results follow the current
/// container.
/// </summary>
public static TextureBank Textures()
{
	return GameLogic.Instance.Services.Textures;
}

public static FontBank Fonts()
{
	return GameLogic.Instance.Services.Fonts;
}

public static SoundBank GetSounds()
{
	return GameLogic.Instance.Services.Sounds;
}

public static CameraService GetCamera()
{
	return GameLogic.Instance.Services.CameraState;
}

public static UiService GetUi()
{
	return GameLogic.Instance.Services.UiState;
}

public static ShaderBank GetRenderer()
{
	return GameLogic.Instance.Services.RendererState;
}

/// <summary>
/// Loads every texture, font and shader into the container, once at start.
/// </summary>
public static void Load()
{
	LoadTextures(Textures(), string.Empty);
	foreach (Texture texture in GameLogic.Instance.PresenterState.LoadedTextures)
	{
		TextureLoader.Upload(texture, LoadOptions.None, () => { });
	}
	Textures().WhitePixel.IsPlaceholder = true;
	FontAtlas smallAtlas = FontLoader.LoadBitmapFont("Fonts/Small");
	FontAtlas regularAtlas = FontLoader.LoadBitmapFont("Fonts/Regular");
	FontAtlas headingAtlas = FontLoader.LoadBitmapFont("Fonts/Heading");
	FontAtlas largeAtlas = FontLoader.LoadBitmapFont("Fonts/Large");
	FontBank fonts = Fonts();
	fonts.small = fonts.fntSmall = fonts.consoleLabel = fonts.consoleText = fonts.panelText = fonts.shortLabel = new FontMetrics(smallAtlas, smallAtlas.Size);
	fonts.Regular = fonts.fntDouble = new FontMetrics(regularAtlas, regularAtlas.Size);
	fonts.Heading = new FontMetrics(headingAtlas, headingAtlas.Size);
	fonts.large = fonts.fntBig = fonts.storyText = new FontMetrics(largeAtlas, largeAtlas.Size);
	GetSounds().LoadSounds(progress => { });
	GetSounds().ExtraSounds.ExtraSound1.Settings = SoundCategory.Music;
	GetSounds().ExtraSounds.ExtraSound2.Settings = SoundCategory.Music;
	GetSounds().ExtraSounds.ExtraSound3.Settings = SoundCategory.Music;
	GetRenderer().Text = Presenter.CreateShaderProgram("Shaders/Text", string.Empty, string.Empty);
	GetRenderer().Animation = Presenter.CreateShaderProgram("Shaders/Animation", string.Empty, string.Empty);
}

/// <summary>
/// Gives each Texture field of a bank the texture at folder/name, each array element the one at
/// folder/name0, name1 and so on, and each group of textures the folder folder/name.
/// </summary>
private static void LoadTextures(object bank, string folder)
{
	foreach (System.Reflection.FieldInfo field in bank.GetType().GetFields())
	{
		string path = folder + field.Name;
		if (field.FieldType == typeof(Texture))
		{
			field.SetValue(bank, Presenter.LoadTexture(path, ColorChannels.RGBA));
		}
		else if (field.FieldType == typeof(Texture[]))
		{
			Texture[] textures = (Texture[])field.GetValue(bank);
			for (int i = 0; i < textures.Length; i++)
			{
				textures[i] = Presenter.LoadTexture(path + i, ColorChannels.RGBA);
			}
		}
		else
		{
			LoadTextures(field.GetValue(bank), path + "/");
		}
	}
}
}
