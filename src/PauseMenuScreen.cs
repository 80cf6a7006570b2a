/// <summary>
/// Escape on the level select opens it over that screen: back to the game, the settings, the
/// controls, or leaving the game through the level select's fade-out.
/// </summary>
public sealed class PauseMenuScreen : IScreen
{
	private readonly LevelSelectScreen levelSelect;

	public PauseMenuScreen(LevelSelectScreen levelSelect)
	{
		this.levelSelect = levelSelect;
	}

	bool IScreen.IsFullscreen { get { return false; } }

	public void OnActivate(bool beingPushed)
	{
	}

	public void OnReload()
	{
	}

	public void Update(float timeDelta)
	{
		Bounds2 box = Bounds2.WithSize(405, 170, 150, 200);
		Canvas.FillBounds(Color.Black, box);
		Canvas.DrawFrameBounds(Color.Gray(180), box, 1);
		Vector2 position = box.TopLeft + new Vector2(15, -45);
		Vector2 size = new Vector2(120, 30);
		if (Theme.Button("<", position, size).Clicked(true, true, Key.ESCAPE))
		{
			ScreenStack.Pop();
			Audio.Play(Assets.GetSounds().Sound03);
		}
		else if (Theme.Button(StringTable.Get(-320496148), position - new Vector2(0, 45), size).Clicked(true, true, null))
		{
			ScreenStack.Push(new SettingsScreen());
			Audio.Play(Assets.GetSounds().Sound05);
		}
		else if (Theme.Button("?", position - new Vector2(0, 90), size).Clicked(true, true, null))
		{
			ScreenStack.Push(new ControlsHelpScreen());
			Audio.Play(Assets.GetSounds().Sound05);
		}
		else if (Theme.Button("X", position - new Vector2(0, 135), size).Clicked(true, true, null))
		{
			ScreenStack.Pop();
			levelSelect.FadeOutAmbience();
		}
	}
}
