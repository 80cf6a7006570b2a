/// <summary>
/// Provides easy access to services used in game and menu logic.
/// </summary>
public static class Assets
{
/// <summary>
/// Each call re-reads GameLogic.dpv.dqe and nothing here is cached, so results follow the current
/// container.
/// </summary>
public static abm GetInput()
{
	return GameLogic.dpv.dqe.InputState;
}

public static da GetWorld()
{
	return GameLogic.dpv.dqe.WorldState;
}

public static SoundBank GetSounds()
{
	return GameLogic.dpv.dqe.Sounds;
}

public static bp GetCamera()
{
	return GameLogic.dpv.dqe.CameraState;
}

public static acb GetUi()
{
	return GameLogic.dpv.dqe.UiState;
}

public static cw GetRenderer()
{
	return GameLogic.dpv.dqe.RendererState;
}
}
