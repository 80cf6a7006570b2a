/// <summary>
/// A helper class to store and save configuration.
/// </summary>
public sealed class GameSettings
{
	/// <summary>
	/// Every Bindable below is created from this file in the constructor.
	/// </summary>
	private ConfigFile config;

	public Bindable<Language> LanguageSetting;

	public Bindable<int> ResolutionWidth;

	public Bindable<int> ResolutionHeight;

	public Bindable<int> DisplayIndex;

	public Bindable<bool> Fullscreen;

	public Bindable<float> MasterVolume;

	public Bindable<float> MusicVolume;

	public Bindable<float> SoundEffectsVolume;

	public Bindable<bool> ShowFps;

	public Bindable<bool> VSync;

	public Bindable<bool> ShowTooltips;

	public Bindable<bool> ShowDebugOverlay;

	public Bindable<bool> InvertMouse;

	public Bindable<bool> PlayMusic;

	public Bindable<bool> PlaySounds;

	public Bindable<bool> ShowTutorial;

	public Bindable<KeyboardLayout> ControlMode;

	public Bindable<bool> HighTextureQuality;

	public Bindable<bool> AutoLaunchFinalResults;

	/// <summary>
	/// Where the uploader posts the usage logs; empty, the default, makes every upload fail.
	/// </summary>
	public Bindable<string> UploadAddress;

	/// <summary>
	/// Reads the two Bindables separately, so the result holds whatever each currently stores.
	/// </summary>
	public Index2 GetResolution()
	{
		return new Index2(ResolutionWidth.ReadValue(), ResolutionHeight.ReadValue());
	}

	/// <summary>
	/// Width and height are set and saved one after the other, each through its own Bindable.
	/// </summary>
	public void SetResolution(Index2 resolution)
	{
		ResolutionWidth.SetAndSave(resolution.X);
		ResolutionHeight.SetAndSave(resolution.Y);
	}

	/// <summary>
	/// Each setting is created from the config under its string-table key, with the second argument
	/// as its default. The order matters where a default depends on another setting.
	/// </summary>
	public GameSettings(string path)
	{
		SetConfig(new ConfigFile(path));
		// The default language comes from Fallbacks.GetCurrentLanguage, and the default layout
		// below comes from Win32.SystemKeyboardLayout.
		LanguageSetting = Config().LanguageValue(StringTable.dab(-320473673), Fallbacks.GetCurrentLanguage());
		DisplayIndex = Config().IntValue(StringTable.dab(-320473660), 0);
		Fullscreen = Config().BoolValue(StringTable.dab(-320473647), BuildFlags.FeatureFlag08);
		MasterVolume = Config().FloatValue(StringTable.dab(-320473632), 1f);
		MusicVolume = Config().FloatValue(StringTable.dab(-320473603), 1f);
		SoundEffectsVolume = Config().FloatValue(StringTable.dab(-320474098), 0.5f);
		ShowFps = Config().BoolValue(StringTable.dab(-320474085), false);
		VSync = Config().BoolValue(StringTable.dab(-320474052), true);
		ShowTooltips = Config().BoolValue(StringTable.dab(-320474027), true);
		ShowDebugOverlay = Config().BoolValue(StringTable.dab(-320474004), false);
		InvertMouse = Config().BoolValue(StringTable.dab(-320473980), false);
		PlayMusic = Config().BoolValue(StringTable.dab(-320473954), true);
		PlaySounds = Config().BoolValue(StringTable.dab(-320473936), true);
		ShowTutorial = Config().BoolValue(StringTable.dab(-320473897), false);
		ControlMode = Config().TintValue(StringTable.dab(-320473867), Win32.SystemKeyboardLayout());
		HighTextureQuality = Config().BoolValue("HighTextureQuality", true);
		AutoLaunchFinalResults = Config().BoolValue("AutoLaunchFinalResults", true);
		UploadAddress = Config().StringValue("UploadAddress", "");

		// DisplayIndex must already be read at this point, because the size of that display
		// supplies the default width and height. For example, a display of 1920 by 1080 gives
		// those defaults.
		var currentDisplayIdx = RenderTarget.GetDisplaySize(DisplayIndex.ReadValue());
		ResolutionWidth = Config().IntValue(StringTable.dab(-320472320), currentDisplayIdx.X);
		ResolutionHeight = Config().IntValue(StringTable.dab(-320472295), currentDisplayIdx.Y);
	}

	/// <summary>
	/// Returns the same ConfigFile that every Bindable here was created from.
	/// </summary>
	public ConfigFile Config()
	{
		return config;
	}

	private void SetConfig(ConfigFile file)
	{
		config = file;
	}
}
