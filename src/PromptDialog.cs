/*
 * Small popup screen with two modes chosen by its factory methods: a confirmation that shows a
 * solution's name and summary, and a text entry prefilled with the solution's name. SEND or Enter
 * pops the screen and then runs the stored callback, the confirm action or the value receiver with
 * the edited text. CANCEL, Escape or a left click outside the 173 by 147 box pops the screen
 * without calling it.
 */
using System;

public sealed class PromptDialog : IScreen {
    private PromptMode mode;
    private Solution solution;
    private string value;
    [NonSerialized]
    private Action<string> valueReceiver;
    [NonSerialized]
    private Action confirmAction;
    private PromptDialog(PromptMode mode, Solution sol) {
        this.mode = mode;
        this.solution = sol;
    }
    public static PromptDialog CreateRename(Solution sol, Action<string> prepopulatedSlackTextReceiver) {
        // value starts as the solution's name and is edited in place by the text field in Update.
        return new PromptDialog(PromptMode.EnterValue, sol) { value = sol.name, valueReceiver = prepopulatedSlackTextReceiver };
    }
    public static PromptDialog CreateConfirm(Solution sol, Action submitBugAction) {
        return new PromptDialog(PromptMode.Confirmation, sol) { confirmAction = submitBugAction };
    }
    public void OnActivate(bool becauseOfPop) {
    }
    public void OnReload() {
    }
    bool IScreen.IsFullscreen { get { return false; } }
    public void Update(float up) {
        // Fixed screen rectangle at 708,314; all contents are placed relative to its Min.
        Bounds2 popupBounds = Bounds2.WithSize(708, 314, 173, 147);
        // The close check runs before drawing, so a frame that closes the popup still draws it
        // once.
        if ((InputState.IsMouseButtonPressed(MouseButton.LeftButton) && !popupBounds.Contains(InputState.GetMouseWorldPosition())) || InputState.IsKeyPressed(Key.ESCAPE)) {
            ScreenStack.Pop();
            Audio.Play(Assets.GetSounds().Sound03);
        }
        Canvas.FillBounds(Color.Black, popupBounds);
        TextDrawingOptions td;
        if (mode == PromptMode.Confirmation) {
            td = Canvas.CreateTextOptionsAt("Submit?", popupBounds.Min + new Vector2(87, 118), Assets.Fonts().panelText, Color.White);
            td = td.AlignedCenter();
            td.Draw();
            td = Canvas.CreateTextOptionsAt("is this a bug?", popupBounds.Min + new Vector2(87, 96), Assets.Fonts().panelText, Color.White);
            td = td.AlignedCenter();
            td.Draw();
            // The name is sanitized, and both the name and the summary are truncated at width 150
            // to fit inside the box.
            td = Canvas.CreateTextOptionsAt(Utility.SanitizeText(solution.name), popupBounds.Min + new Vector2(87, 74), Assets.Fonts().panelText, Color.White);
            td = td.AlignedCenter();
            td = td.WithTruncateWidth(150);
            td.Draw();
            td = Canvas.CreateTextOptionsAt(solution.Summary(), popupBounds.Min + new Vector2(87, 61), Assets.Fonts().panelText, Color.White);
            td = td.AlignedCenter();
            td = td.WithTruncateWidth(150);
            td.Draw();
            Button btnYes = Theme.Button("SEND", popupBounds.Min + new Vector2(26, 19), new Vector2(58, 25));
            if ((btnYes.Clicked(true, true, null) || InputState.IsKeyPressed(Key.ANY_ENTER))) {
                ScreenStack.Pop();
                // Popping before the callback means any screen the callback pushes lands above
                // whatever was under this dialog.
                confirmAction();
                Audio.Play(Assets.GetSounds().Sound06);
            }
            Button btnNo = Theme.Button("CANCEL", popupBounds.Min + new Vector2(89, 19), new Vector2(58, 25));
            if (btnNo.Clicked(true, true, null)) {
                ScreenStack.Pop();
                Audio.Play(Assets.GetSounds().Sound03);
                return;
            }
        } else if (mode == PromptMode.EnterValue) {
            td = Canvas.CreateTextOptionsAt("Submit?", popupBounds.Min + new Vector2(87, 118), Assets.Fonts().panelText, Color.White);
            td = td.AlignedCenter();
            td.Draw();
            td = Canvas.CreateTextOptionsAt("uncheck this box", popupBounds.Min + new Vector2(87, 96), Assets.Fonts().panelText, Color.White);
            td = td.AlignedCenter();
            td.Draw();
            Canvas.DrawFrameBounds(Color.Gray(180), Bounds2.WithSize(17, 60, 139, 21).Translated(popupBounds.Min), 1);
            // Edits value by ref, so SEND passes whatever has been typed so far.
            TextField.DrawTruncatedTextField(ref value, popupBounds.Min + new Vector2(87, 67), Assets.Fonts().panelText, Color.White, TextMode.Left, true, int.MaxValue, 126, new Vector2(2, 9));
            Button btnYes = Theme.Button("SEND", popupBounds.Min + new Vector2(26, 19), new Vector2(58, 25));
            if ((btnYes.Clicked(true, true, null) || InputState.IsKeyPressed(Key.ANY_ENTER))) {
                ScreenStack.Pop();
                valueReceiver(value);
                Audio.Play(Assets.GetSounds().Sound06);
            }
            Button btnNo = Theme.Button("CANCEL", popupBounds.Min + new Vector2(89, 19), new Vector2(58, 25));
            if (btnNo.Clicked(true, true, null)) {
                ScreenStack.Pop();
                Audio.Play(Assets.GetSounds().Sound03);
            }
        }
    }
}
/// <summary>
/// Selects which branch Update draws; set once by the factory methods.
/// </summary>
public enum PromptMode : int
{
	EnterValue,
	Confirmation,
}
