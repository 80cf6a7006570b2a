/*
 * Draws the settings screen as an immediate-mode UI: each frame, Update clears the canvas, lays
 * out headings, labels, radio options and volume sliders from top to bottom, and handles clicks in
 * the same pass as the drawing. Each radio option goes through the generic DrawOption, which
 * compares a Bindable setting with its option value and, on a click, saves that value before
 * running an optional extra action. The volume sliders keep one drag flag per slider in a field
 * passed by ref, so a drag carries on across frames even after the mouse leaves the bar. Escape or
 * a right click pops the screen, and Ctrl+Shift+R runs a bulk pass over every puzzle.
 */
using System;
using System.Collections.Generic;
using SDL2;

public sealed class SettingsScreen : IScreen
{
    /// <summary>
    /// These drag flags outlive a frame: each is set when a click starts on its slider and cleared
    /// once the left button is no longer held, and each is handed to soundInputField by ref.
    /// </summary>
    private bool _soundFxClickHeld;
    private bool _soundMusicClickHeld;

    public SettingsScreen ()
    {
    }

    /// <summary>
    /// Empty, because the screen holds no loaded content and reads everything it shows from
    /// settings each frame in Update.
    /// </summary>
    public void OnActivate (bool reloadContent)
    {
    }

    public void OnReload ()
    {
    }

    /// <summary>
    /// This is an explicit implementation, so it is visible only through IScreen, and it always
    /// reports true.
    /// </summary>
    bool IScreen.IsFullscreen { get { return true; } }

    public void Update (float elapsedTime)
    {
        // lineHeight spaces rows inside a block, tabHeight steps from one labeled row to the next,
        // and teamHeaderExtraHeight adds a gap before each new heading.
        float lineHeight = 18f, teamHeaderExtraHeight = 30f, tabHeight = 21;

        Canvas.QueueClear(Color.Black);

        // The start point is (286, 475), with labels at X 286 and options at columnL 466 and
        // columnR 586. Each row lowers position.Y by a fixed step, so the order of the blocks
        // below is the layout itself.
        var position = new Vector2(286f, 450f + 12f + 13f);
        float columnL = position.X + 180f, columnR = position.X + 300f;
        // This is read once per frame, and the resolution block uses it both to select and to
        // enable its options.
        bool windowed = !GameLogic.Instance.Settings.Fullscreen.ReadValue();

        GameLogic.Instance.UpdateDisplaySettings();

        position.Y -= tabHeight;
        {
            TextDrawingOptions textDrawing;
            // Drawing the same heading twice, one unit apart on X, thickens its strokes.
            textDrawing = Canvas.CreateTextOptionsAt(StringTable.Get(-320496148), position, Assets.Fonts().Heading, Color.White);
            textDrawing = textDrawing.WithAdditionalCharacterSpacing(1);
            textDrawing.Draw();
            textDrawing = Canvas.CreateTextOptionsAt(StringTable.Get(-320496148), position + new Vector2(1, 0), Assets.Fonts().Heading, Color.White);
            textDrawing = textDrawing.WithAdditionalCharacterSpacing(1);
            textDrawing.Draw();
        }

        position.Y -= tabHeight;
        {
            var text = Canvas.CreateTextOptionsAt(StringTable.Get(-320496129), position, Assets.Fonts().Regular, Color.White);
            text.Draw();
        }
        // Both options share the Fullscreen setting: the generic DrawOption saves true or false,
        // and the action then applies it through SetFullscreen. The windowed option is dimmed and
        // ignores clicks when IsWindowedAvailable returns false.
        DrawOption(GameLogic.Instance.Settings.Fullscreen, true, StringTable.Get(-320496632), new Vector2(columnL, position.Y - 4), true, enabled => GameLogic.Instance.SetFullscreen(true));
        bool windowedAvailable = GameLogic.Instance.IsWindowedAvailable();
        DrawOption(GameLogic.Instance.Settings.Fullscreen, false, StringTable.Get(-320496613), new Vector2(columnR, position.Y - 4), windowedAvailable, enabled => GameLogic.Instance.SetFullscreen(false));

        position.Y -= tabHeight;
        {
            var text = Canvas.CreateTextOptionsAt(StringTable.Get(-320496600), position, Assets.Fonts().Regular, Color.White);
            text.Draw();
        }
        Index2[] resolutions = GameLogic.Resolutions;
        for (int i = 0; i < resolutions.Length; i++)
        {
            // Resolutions fill two columns row by row: even indexes go left and odd ones right,
            // while i / 2 picks the row, so i = 3 lands in columnR at Y - 4 - 18. An option shows
            // as selected only when windowed and equal to the stored resolution, and it is
            // clickable only when windowed and supported, so in fullscreen the whole grid is
            // dimmed.
            DrawOption(windowed && GameLogic.Instance.Settings.GetResolution() == resolutions[i],
                string.Format(StringTable.Get(-320496582), resolutions[i].X, resolutions[i].Y),
                new Vector2(i % 2 == 0 ? columnL : columnR, position.Y - 4 - lineHeight * (i / 2)),
                windowed && GameLogic.Instance.IsResolutionSupported(resolutions[i]),
                () => {
                    GameLogic.Instance.Settings.SetResolution(resolutions[i]);
                    GameLogic.Instance.ResolutionChanged = true;
                });
        }
        position.Y -= lineHeight;

        position.Y -= tabHeight;
        {
            var text = Canvas.CreateTextOptionsAt(StringTable.Get(-320496566), position, Assets.Fonts().Regular, Color.White);
            text.Draw();
        }
        // Passing null as the action means a click only saves the value through SetAndSave.
        DrawOption(GameLogic.Instance.Settings.VSync, true, StringTable.Get(-320496538), new Vector2(columnL, position.Y - 4), true, null);
        DrawOption(GameLogic.Instance.Settings.VSync, false, StringTable.Get(-320496524), new Vector2(columnR, position.Y - 4), true, null);
        position.Y -= tabHeight;
        {
            var text = Canvas.CreateTextOptionsAt(StringTable.Get(-320496519), position, Assets.Fonts().Regular, Color.White);
            text.Draw();
        }
        DrawOption(GameLogic.Instance.Settings.HighTextureQuality, true, StringTable.Get(-320496495), new Vector2(columnL, position.Y - 4), true, null);
        DrawOption(GameLogic.Instance.Settings.HighTextureQuality, false, StringTable.Get(-320496473), new Vector2(columnR, position.Y - 4), true, null);
        // Each new section adds teamHeaderExtraHeight on top of tabHeight, which leaves a gap
        // above its heading.
        position.Y -= tabHeight + teamHeaderExtraHeight;
        {
            var text = Canvas.CreateTextOptionsAt(StringTable.Get(-320496460), position, Assets.Fonts().Heading, Color.White);
            text = text.WithAdditionalCharacterSpacing(1);
            text.Draw();
            text = Canvas.CreateTextOptionsAt(StringTable.Get(-320496460), position + new Vector2(1, 0), Assets.Fonts().Heading, Color.White);
            text = text.WithAdditionalCharacterSpacing(1);
            text.Draw();
        }
        position.Y -= tabHeight;
        {
            var text = Canvas.CreateTextOptionsAt(StringTable.Get(-320496454), position, Assets.Fonts().Regular, Color.White);
            text.Draw();
        }
        // The six layouts sit two to a row across three rows, each row lineHeight below the one
        // before.
        DrawOption(GameLogic.Instance.Settings.ControlMode, KeyboardLayout.Qwerty, StringTable.Get(-320496432), new Vector2(columnL, position.Y - 4), true, null);
        DrawOption(GameLogic.Instance.Settings.ControlMode, KeyboardLayout.Qwertz, StringTable.Get(-320496409), new Vector2(columnR, position.Y - 4), true, null);
        position.Y -= lineHeight;
        DrawOption(GameLogic.Instance.Settings.ControlMode, KeyboardLayout.Azerty, StringTable.Get(-320496406), new Vector2(columnL, position.Y - 4), true, null);
        DrawOption(GameLogic.Instance.Settings.ControlMode, KeyboardLayout.Dvorak, StringTable.Get(-320496391), new Vector2(columnR, position.Y - 4), true, null);
        position.Y -= lineHeight;
        DrawOption(GameLogic.Instance.Settings.ControlMode, KeyboardLayout.Colemak, StringTable.Get(-320503028), new Vector2(columnL, position.Y - 4), true, null);
        DrawOption(GameLogic.Instance.Settings.ControlMode, KeyboardLayout.Numpad, StringTable.Get(-320503022), new Vector2(columnR, position.Y - 4), true, null);
        position.Y -= tabHeight + teamHeaderExtraHeight;
        {
            var text = Canvas.CreateTextOptionsAt(StringTable.Get(-320503007), position, Assets.Fonts().Heading, Color.White);
            text = text.WithAdditionalCharacterSpacing(1);
            text.Draw();
            text = Canvas.CreateTextOptionsAt(StringTable.Get(-320503007), position + new Vector2(1, 0), Assets.Fonts().Heading, Color.White);
            text = text.WithAdditionalCharacterSpacing(1);
            text.Draw();
        }
        position.Y -= tabHeight;
        {
            var text = Canvas.CreateTextOptionsAt(StringTable.Get(-320502985), position, Assets.Fonts().Regular, Color.White);
            text.Draw();
        }
        // The effects slider plays Sound15 when a drag ends; the music slider below passes
        // MaybeHelper.None, so its drag ends silently.
        soundInputField(GameLogic.Instance.Settings.SoundEffectsVolume, new Vector2(columnL, position.Y - 4), ref _soundFxClickHeld, Assets.GetSounds().Sound15);
        position.Y -= tabHeight;
        {
            var text = Canvas.CreateTextOptionsAt(StringTable.Get(-320502973), position, Assets.Fonts().Regular, Color.White);
            text.Draw();
        }
        soundInputField(GameLogic.Instance.Settings.MusicVolume, new Vector2(columnL, position.Y - 4), ref _soundMusicClickHeld, MaybeHelper.None);
        position.Y -= tabHeight + teamHeaderExtraHeight;
        {
            var text = Canvas.CreateTextOptionsAt(StringTable.Get(-320502951), position, Assets.Fonts().Heading, Color.White);
            text = text.WithAdditionalCharacterSpacing(1);
            text.Draw();
            text = Canvas.CreateTextOptionsAt(StringTable.Get(-320502951), position + new Vector2(1, 0), Assets.Fonts().Heading, Color.White);
            text = text.WithAdditionalCharacterSpacing(1);
            text.Draw();
        }
        position.Y -= tabHeight;
        {
            var text = Canvas.CreateTextOptionsAt(StringTable.Get(-320502934), position, Assets.Fonts().Regular, Color.White);
            text.Draw();
        }
        DrawOption(GameLogic.Instance.Settings.AutoLaunchFinalResults, true, StringTable.Get(-320502907), new Vector2(columnL, position.Y - 4), true, null);
        DrawOption(GameLogic.Instance.Settings.AutoLaunchFinalResults, false, StringTable.Get(-320502898), new Vector2(columnR, position.Y - 4), true, null);

        // There are four gray frames, one per section, each drawn one unit thick after Expanded(0,
        // 0, 1, 2) and a shift of 9 on Y. Their coordinates are fixed and do not follow position,
        // so any change to the row spacing above must be matched here.
        Color backgroundColor = Color.Gray(75);
        Bounds2 backgroundBounds = Bounds2.WithSize(272, 326, 414, 141);
        backgroundBounds = backgroundBounds.Expanded(0, 0, 1, 2);
        Canvas.DrawFrameBounds(backgroundColor, backgroundBounds.Translated(new Vector2(0, 9f)), 1f);
        backgroundColor = Color.Gray(75);
        backgroundBounds = Bounds2.WithSize(272, 218, 414, 96);
        backgroundBounds = backgroundBounds.Expanded(0, 0, 1, 2);
        Canvas.DrawFrameBounds(backgroundColor, backgroundBounds.Translated(new Vector2(0, 9f)), 1f);
        backgroundColor = Color.Gray(75);
        backgroundBounds = Bounds2.WithSize(272, 125, 414, 81);
        backgroundBounds = backgroundBounds.Expanded(0, 0, 1, 2);
        Canvas.DrawFrameBounds(backgroundColor, backgroundBounds.Translated(new Vector2(0, 9f)), 1f);
        backgroundColor = Color.Gray(75);
        backgroundBounds = Bounds2.WithSize(272, 53, 414, 60);
        backgroundBounds = backgroundBounds.Expanded(0, 0, 1, 2);
        Canvas.DrawFrameBounds(backgroundColor, backgroundBounds.Translated(new Vector2(0, 9f)), 1f);

        // Update keeps running to its end after the Pop, so the Ctrl+Shift+R check below still
        // runs in the same frame.
        if (InputState.IsKeyPressed(Key.ESCAPE) || InputState.IsMouseButtonPressed(MouseButton.Right)) {
            ScreenStack.Pop();
            Audio.Play(Assets.GetSounds().Sound03);
        }

        // For every registered puzzle, SetState is called once for each of Cycles, Modules and
        // Symbols, and every solution SolutionManager returns for that puzzle is enqueued on
        // GameLogic.Instance.Solutions.
        if (InputState.IsKeyPressedWithModifiers(InputDevice.ControlShift, Key.r)) {
            foreach (PuzzleID puzzle in PuzzleRegistry.AllPuzzleIds()) {
                GameLogic.Instance.PuzzleState.SetState(puzzle, Metric.Cycles);
                GameLogic.Instance.PuzzleState.SetState(puzzle, Metric.Modules);
                GameLogic.Instance.PuzzleState.SetState(puzzle, Metric.Symbols);
                foreach (Solution solution in SolutionManager.SolutionsFor(puzzle)) {
                    GameLogic.Instance.Solutions.Enqueue(solution);
                }
            }
        }
    }

    /// <summary>
    /// Draws one radio option and handles its click. The label is drawn at offset (23, 4), and the
    /// hit box is the label's extent grown by 6 and joined with the radio texture's bounds. An
    /// inactive option is drawn at alpha 0.2 and never hovers, so it ignores clicks. action must
    /// not be null: on the frame the left button is pressed it runs, and then Sound08 plays.
    /// </summary>
    private void DrawOption (bool enabled, string text, Vector2 position, bool active, System.Action action)
    {
        float alpha = active ? 1f : 0.2f;
        var buttonExtent = Canvas.CreateTextOptionsAt(text, position + new Vector2(23, 4), Assets.Fonts().Regular, Color.White.WithAlpha(alpha)).DrawAndMeasure();
        var activeExtent = Bounds2.WithSize(position, Assets.Textures().RadioOff.Size);
        var hitBox = buttonExtent.Expanded(6, 6).UnionedWith(activeExtent);
        bool hover = active && hitBox.Contains(InputState.GetMouseWorldPosition());
        Canvas.DrawTexture(enabled ? Assets.Textures().RadioOn : Assets.Textures().RadioOff, Color.White.WithAlpha(alpha), position);
        if (hover) {
            // Only the radio icon's area gets the hover shade, though the whole hit box reacts to
            // the mouse.
            Canvas.FillBounds(Palette2.ButtonHoverShade, activeExtent);
            if (InputState.IsMouseButtonPressed(MouseButton.LeftButton)) {
                action();
                Audio.Play(Assets.GetSounds().Sound08);
            }
        }
    }

    /// <summary>
    /// enabled requires active, so a disabled option never shows as selected, even when the setting
    /// equals item. A click saves item with SetAndSave first and only then runs action, if one was
    /// given.
    /// </summary>
    private void DrawOption<T>(Bindable<T> setting, T item, string text, Vector2 position, bool active, System.Action<T> action)
    {
        var enabled = active && EqualityComparer<T>.Default.Equals(setting.ReadValue(), item);
        DrawOption(enabled, text, position, active, () => {
            setting.SetAndSave(item);
            if (null != action) action(item);
        });
    }

    /// <summary>
    /// Draws a horizontal volume bar 206 by 15 units that writes a 0 to 1 value into state while it
    /// is dragged, and plays the given sound when a drag ends.
    /// </summary>
    private void soundInputField(Bindable<float> state, Vector2 position, ref bool clickHeld, Maybe<Sound> sound)
    {
        // held keeps last frame's drag state, so a drag that ends this frame can be detected at
        // the bottom.
        bool held = clickHeld;

        // Releasing the left button anywhere ends the drag.
        if(!InputState.IsMouseButtonHeld(MouseButton.LeftButton))
        {
            clickHeld = false;
        }

        var hitBox = Bounds2.WithSize(position, new Vector2(206, 15f));
        // A press inside the bar starts a drag and plays Sound08.
        if((clickHeld || hitBox.Contains(InputState.GetMouseWorldPosition())) && InputState.IsMouseButtonPressed(MouseButton.LeftButton))
        {
            clickHeld = true;
            Audio.Play(Assets.GetSounds().Sound08);
        }

        if(clickHeld)
        {
            // The mouse X relative to the bar, less 1, is divided by the 202-unit usable width; a
            // mouse at position.X + 102 gives 101 / 202 = 0.5 before Utility.Clamp is applied.
            float value = Utility.Clamp((InputState.GetMouseWorldPosition().X - position.X - 1) / (hitBox.Width - 4));
            state.SetAndSave(value);
        }

        // draw
        Canvas.DrawFrameBounds(Color.Gray(180), hitBox, 1f);

        // mouse hover highlight
        if (hitBox.Contains(InputState.GetMouseWorldPosition()))
        {
            Canvas.FillBounds(Palette2.ButtonHoverShade, hitBox);
        }

        // The fill is inset by 2 on each side: 202 * value wide and 11 high, so a value of 0.5
        // fills 101 units.
        var valueBox = Bounds2.WithSize(position + new Vector2(2f, 2f), new Vector2((hitBox.Width - 4f) * state.ReadValue(), hitBox.Height - 4f));
        Canvas.FillBounds(Color.White, valueBox);

        // This is true only on the frame the drag ends, so the sound plays once per drag.
        if (held && !clickHeld && sound.HasValue())
            Audio.Play(sound.Value());
    }
}
