/*
 * Holds shared screen state: a stack of screens, a transition clock, and progress fields.
 */
using System;

public sealed class ScreenContext {
    public float Duration;
    public bool IsActive;
    public float Progress;
    public ListStack<IScreen> Screens = new ListStack<IScreen>();
    public TransitionClock Timer = TransitionClock.CreateNone();
}
