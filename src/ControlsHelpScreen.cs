/// <summary>
/// Draws a full-screen help panel each frame: a centred 250 by 181 frame, the same title text drawn
/// at x offsets 15 and 16, and one row per entry pairing a left-aligned label with a right-aligned
/// binding text joined by a dotted leader. Binding texts are format strings filled with the
/// platform's modifier name and the current Undo and Hint key labels. Escape pops the screen and
/// plays a sound.
/// </summary>
public sealed class ControlsHelpScreen : IScreen {
    public void OnActivate(bool becauseOfPop) {
    }
    public void OnReload() {
    }
    bool IScreen.IsFullscreen { get { return true; } }
    static string[] labels = new string[] { "about", "c_slidingTiles", "c_dragTiles", "c_stateScreen", "c_transitionScreen", "c_usePreference", "credits", "l_hintMarker", "thanks" };
    /// <summary>
    /// Paired with labels by index, so both arrays must keep the same length; rows sit 15 units
    /// apart starting 46 below the top, e.g. row 2 at -76.
    /// </summary>
    static string[] bindings = new string[] { "ctrl_hint", "ctrl_next", "ctrl_mark", "ctrl_undo", "ctrl_clear", "ctrl_menu", "ctrl_postpone", "ctrl_speedrun", "credits_text" };
    public void Update(float up) {
        Canvas.QueueClear(Color.Black);
        Vector2 size = new Vector2(250f, 181f);
        Bounds2 box = Bounds2.WithSize((InputState.GetViewportBounds().Center - size / 2).Rounded(), size);
        Canvas.DrawFrameBounds(Color.Gray(075), box, 1f);
        TextDrawingOptions td;
        td = Canvas.CreateTextOptionsAt("~", box.TopLeft + new Vector2(15f, -25f), Assets.Fonts().shortLabel, Color.White);
        td = td.WithAdditionalCharacterSpacing(1f);
        td.Draw();
        td = Canvas.CreateTextOptionsAt("~", box.TopLeft + new Vector2(16f, -25f), Assets.Fonts().shortLabel, Color.White);
        td = td.WithAdditionalCharacterSpacing(1f);
        td.Draw();
        // Index 0 fills {0}, index 1 fills {1} and index 2 fills {2} in each binding string.
        string[] parts = new string[] { (AppEnvironment.CurrentPlatform == Platform.Mac ? "Command" : "Space"), PuzzleScreen.GetKeyLabel(PuzzleScreen.GetInstructionKey(Instruction.Undo)), PuzzleScreen.GetKeyLabel(PuzzleScreen.GetInstructionKey(Instruction.Hint)) };
        for (int i = 0; i < labels.Length; i++) {
            string title = labels[i];
            string ff = string.Format(bindings[i], parts[0], parts[1], parts[2]);
            td = Canvas.CreateTextOptionsAt(title, box.TopLeft + new Vector2(15f, -46 - 15 * i), Assets.Fonts().panelText, Color.White);
            Bounds2 tm = td.DrawAndMeasure();
            td = Canvas.CreateTextOptionsAt(ff, box.TopRight + new Vector2(-15f, -46 - 15 * i), Assets.Fonts().panelText, Color.White);
            td = td.AlignedRight();
            Bounds2 ffMeasure = td.DrawAndMeasure();
            Vector2 pos = tm.BottomRight + new Vector2(5f, 0f);
            // Dots go every 3 units from 5 past the label's end to 3 before the binding text; when
            // the two texts are that close, none are drawn.
            while (pos.X < ffMeasure.Left - 3f) {
                Canvas.FillRectAt(Color.White, pos, new Vector2(1f, 1f));
                pos.X += 3f;
            }
        }
        if (InputState.IsKeyPressed(Key.ESCAPE)) {
            ScreenStack.Pop();
            Audio.Play(Assets.GetSounds().Sound03);
        }
    }
}
