using System;

/// <summary>
/// Holds the timing and screen stack for transitions between screens.
/// </summary>
public sealed class ScreenContext {
    public float Duration;
    public bool IsActive;
    public float Progress;
    public ScreenStack2<IScreen> Screens = new ScreenStack2<IScreen>();
    public TransitionClock Timer = TransitionClock.CreateNone();
}
