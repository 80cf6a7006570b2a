/*
 * Plays one story entry as a full-screen sequence of centred lines, driven by a per-frame phase
 * machine in Update: pause, fade the text in, hold, fade it out, then the next line. A marker line
 * in the entry is never shown. It starts a sound and a slow background fade to white, and the
 * lines after it are drawn black on white with slower fades. When the lines run out during that
 * inverted section, the background first fades back to black, and only then does the screen fade
 * its music, mark the entry seen and pop.
 */
using System;

public sealed partial class StoryScreen : IScreen {
    /// <summary>
    /// Shows a level's lines one at a time: fade in, hold, fade out. When the lines run out it
    /// hands requiredSolvedPuzzles to PuzzleState.MarkStoryEntrySeen and pops itself.
    /// </summary>
    private LevelInfo level;
    /// <summary>
    /// Seconds spent in the current phase; every transition resets it to 0, and each Update adds
    /// the frame time.
    /// </summary>
    private float phaseTime = 0f;
    private int lineIndex = -1;
    /// <summary>
    /// Starting in this phase means the first line appears only after a WaitDuration pause.
    /// </summary>
    private StoryScreen.TextPhase phase = StoryScreen.TextPhase.WaitingToFadeIn;
    /// <summary>
    /// Set once the background fade to white ends; it swaps the text and background colours and
    /// lengthens the text fades.
    /// </summary>
    private bool inverted = false;
    /// <summary>
    /// Sound started at the marker line and handed to FadeOut when the inverted section ends.
    /// </summary>
    private Maybe<AudioHandle> pendingSound = MaybeHelper.None;
    private AudioHandle music;
    public StoryScreen(LevelInfo text) {
        this.level = text;
        // Started when the screen is created, and passed to FadeOut with 8f when the screen finishes.
        this.music = Audio.Play(Assets.GetSounds().ExtraSounds.ExtraSound3, false);
    }
    /// <summary>
    /// requiredSolvedPuzzles is the value passed to PuzzleState.MarkStoryEntrySeen on finishing, and bgg holds the
    /// lines shown in order.
    /// </summary>
    public static readonly LevelInfo[] StoryEntries = new LevelInfo[] {
        new LevelInfo {
            // requiredSolvedPuzzles rises through the array from 1 to 34; only the last entry
            // holds the marker line that starts the inverted section, with further lines after it.
            requiredSolvedPuzzles = 1,
            bgg = new string[] {
                "It is extremely hard to read captain Rugroul's,",
                "\"Hexcelent Handbook of Hexes,\"",
                "if you haven't played the first three games in the",
                "Puzzle Script canon."
            }
        },
        new LevelInfo {
            requiredSolvedPuzzles = 2,
            bgg = new string[] {
                "Great, you're on board.",
                "The map on your screen is the designated",
                "SAFETY AREA for the official puzzle script canon."
            }
        },
        new LevelInfo {
            requiredSolvedPuzzles = 4,
            bgg = new string[] {
                "That artistic silhouette close to the water,",
                "is the road to the safety area for",
                "every puzzle script game, and the center of Vega."
            }
        },
        new LevelInfo {
            requiredSolvedPuzzles = 6,
            bgg = new string[] {
                "The Puzzlescript Players colors you are playing on,",
                "are more or less the same throught this game as oringal PS, with some exceptions."
            }
        },
        new LevelInfo {
            requiredSolvedPuzzles = 9,
            bgg = new string[] {
                "Blackish backgrounds are Water tiles, marked as wavy for color blind players.",
                "Dark blue lines in the water are Boundary tiles.",
                "White triangles are Bird tiles."
            }
        },
        new LevelInfo {
            requiredSolvedPuzzles = 12,
            bgg = new string[] {
                "Black and white squiggly lines in Water are Folk tiles,",
                "which are constantly in motion in the official Puzzlescript game graphics,",
                "and don't move in Vega."
            }
        },
        new LevelInfo {
            requiredSolvedPuzzles = 14,
            bgg = new string[] {
                "The puzzle script alimentary descriptions ",
                "particularly of the tutorial levels, have been added to Vega.",
                StringTable.dab(-320506082)
            }
        },
        new LevelInfo {
            requiredSolvedPuzzles = 16,
            bgg = new string[] {
                "You are the player, the purple triangle in the middle of the area.",
                "Your goal is to get the boat to the Colorhive, highlighted in yellow.",
                StringTable.dab(-320505886)
            }
        },
        new LevelInfo {
            requiredSolvedPuzzles = 18,
            bgg = new string[] {
                "You can move the player the way you would in a hex based game,",
                "except you can go in all six directions,",
                "including along the diagonal axis, by pressing W, S, A, D, C, Z,",
                "or gently sweeping drag on the device screen if you're using one."
            }
        },
        new LevelInfo {
            requiredSolvedPuzzles = 20,
            bgg = new string[] {
                "You can wade through water, or move along it by moving forward and back,",
                "but watch out for boundaries.",
                StringTable.dab(-320506441)
            }
        },
        new LevelInfo {
            requiredSolvedPuzzles = 22,
            bgg = new string[] {
                "You can swim on a limpet, indicated by the symbol shaped kind of like it's name.",
                "To summon a limpet, just step on a hex with the symbol.",
                "Limpets can be pushed into other players."
            }
        },
        new LevelInfo {
            requiredSolvedPuzzles = 24,
            bgg = new string[] {
                "You can push other entities around by moving into them, including water.",
                "Also, the boundary between the ocean and land",
                "is away from where entities like the bird start out and can be pushed.",
                StringTable.dab(-320506644)
            }
        },
        new LevelInfo {
            requiredSolvedPuzzles = 26,
            bgg = new string[] {
                "To be clear, the ending point of the Handbook of Hexes and ",
                "the last section that is like a standard tutorial level,",
                "becomes a brutal intellectual challenge in Vega."
            }
        },
        new LevelInfo {
            requiredSolvedPuzzles = 28,
            bgg = new string[] {
                "All shimmering transition tiles can be walked on one time",
                "and entered permanently from any direction",
                "except that some of them can only be entered in one way."
            }
        },
        new LevelInfo {
            requiredSolvedPuzzles = 30,
            bgg = new string[] {
                "Alright, going to interface closer now!",
                "Press V on your keyboard",
                "if you have a physical keyboard.",
                "If not, the key in the lower left-hand corner of your device."
            }
        },
        new LevelInfo {
            requiredSolvedPuzzles = 32,
            bgg = new string[] {
                "As per the rest of the puzzlescript canon, ",
                "you can return to the satyr and the map by pressing escape on PC,",
                "or the right mouse button."
            }
        },
        new LevelInfo {
            requiredSolvedPuzzles = 34,
            bgg = new string[] {
                "Thanku for reading these harrowing exposition monologues introducing you to vegas.",
                "I am so sorry if I have made them too hard to understand.",
                "Corvin thinks they are written alright though. I think youll hate and resent me.",
                "..",
                "this is a heavy explanation",
                StringTable.dab(-320505736),
                StringTable.dab(-320505643),
                StringTable.dab(-320504051),
                StringTable.dab(-320503946),
                StringTable.dab(-320503880),
                StringTable.dab(-320503847)
            }
        }
    };
    /// <summary>
    /// Normal fade-in time for a line; also reused as the normal fade-out time.
    /// </summary>
    static readonly float TypeOutDuration = 0.5f;
    /// <summary>
    /// Length of each background fade between black and white.
    /// </summary>
    static readonly float FadeDuration = 4f;
    /// <summary>
    /// Pause before each line, and the extra hold after the fade to white finishes.
    /// </summary>
    static readonly float WaitDuration = 0.5f;
    public void OnActivate(bool becauseOfPop) {
    }
    public void OnReload() {
    }
    bool IScreen.IsFullscreen { get { return true; } }
    public void Update(float up) {
        float alpha = 0f;
        // The background defaults to black, or white in the inverted section; the two
        // background-fading phases override it below.
        Color gray = (this.inverted ? Color.White : Color.Black);
        this.phaseTime += up;
        // Each branch handles one phase; only TypingOut, WaitingForManualMomentum and
        // WaitingToFadeOut set alpha, so text stays hidden during pauses and background fades.
        if ((this.phase == StoryScreen.TextPhase.WaitingToFadeIn)) {
            if (this.phaseTime >= WaitDuration) {
                this.lineIndex++;
                // Past the last line, an inverted run is unwound first, so finishing takes two
                // passes through here, the second after ReverseFading returns to this phase.
                if (this.lineIndex >= this.level.bgg.Length) {
                    if (this.inverted) {
                        this.inverted = false;
                        this.phase = StoryScreen.TextPhase.ReverseFading;
                        this.phaseTime = 0;
                        using (AudioBatch bta = AudioBatchFactory.Begin()) {
                            // Fades out the sound started at the marker, if one is pending, and
                            // forgets it.
                            if (this.pendingSound.HasValue()) {
                                bta.FadeOut(this.pendingSound.Value(), 8f);
                                this.pendingSound = MaybeHelper.None;
                            }
                        }
                    } else {
                        using (AudioBatch bta = AudioBatchFactory.Begin()) {
                            bta.FadeOut(this.music, 8f);
                        }
                        // Records the entry by its requiredSolvedPuzzles value before popping.
                        GameLogic.Instance.PuzzleState.MarkStoryEntrySeen(this.level.requiredSolvedPuzzles);
                        ScreenStack.Pop();
                    }
                } else if (this.level.bgg[this.lineIndex] == "this is a heavy explanation") {
                    this.lineIndex++;
                    this.pendingSound = Audio.Play(Assets.GetSounds().ExtraSounds.ExtraSound2, false);
                    this.phase = StoryScreen.TextPhase.Fading;
                    this.phaseTime = 0f;
                } else {
                    this.phase = StoryScreen.TextPhase.TypingOut;
                    this.phaseTime = 0f;
                }
            }
        } else if ((this.phase == StoryScreen.TextPhase.TypingOut)) {
            // 2 seconds in the inverted section, else 0.5; alpha ramps from 0 to 1 over that time.
            float typeOutDur = (this.inverted ? 2.0f : TypeOutDuration);
            alpha = Utility.remap(this.phaseTime, 0f, typeOutDur, 0f, 1f);
            if (this.phaseTime >= typeOutDur) {
                this.phase = StoryScreen.TextPhase.WaitingForManualMomentum;
                this.phaseTime = 0f;
            }
        } else if ((this.phase == StoryScreen.TextPhase.WaitingForManualMomentum)) {
            alpha = 1f;
            // Holds for 1 second plus 1 per 20 characters, e.g. a 46-character line stays 3.3
            // seconds, unless the mouse is held or Space, Enter or Escape is pressed first.
            if (this.phaseTime >= 1f + this.level.bgg[this.lineIndex].Length / 20f || InputState.IsMouseButtonHeld(MouseButton.LeftButton) || InputState.IsKeyPressed(Key.SPACE) || InputState.IsKeyPressed(Key.ANY_ENTER) || InputState.IsKeyPressed(Key.ESCAPE)) {
                this.phase = StoryScreen.TextPhase.WaitingToFadeOut;
                this.phaseTime = 0f;
            }
        } else if ((this.phase == StoryScreen.TextPhase.WaitingToFadeOut)) {
            // 0.75 seconds in the inverted section, else 0.5; alpha ramps from 1 to 0.
            float fadeDur = (this.inverted ? 0.75f : TypeOutDuration);
            alpha = Utility.remap(this.phaseTime, 0f, fadeDur, 1f, 0f);
            if (this.phaseTime >= fadeDur) {
                this.phase = StoryScreen.TextPhase.WaitingToFadeIn;
                this.phaseTime = 0f;
            }
        } else if ((this.phase == StoryScreen.TextPhase.Fading)) {
            // The background goes from black to white over 4 seconds; holding until 4.5 seconds
            // gives the pause before the first inverted line.
            gray = Color.Gray((int) Utility.remap(this.phaseTime, 0, FadeDuration, 0, 255));
            if (this.phaseTime >= FadeDuration + WaitDuration) {
                this.inverted = true;
                this.phase = StoryScreen.TextPhase.TypingOut;
                this.phaseTime = 0f;
            }
        } else if ((this.phase == StoryScreen.TextPhase.ReverseFading)) {
            // The background goes from white back to black over 4 seconds, then 1 more second
            // before WaitingToFadeIn, where lineIndex is already past the end, so the screen
            // finishes.
            gray = Color.Gray((int) Utility.remap(this.phaseTime, 0, FadeDuration, 255, 0));
            if (this.phaseTime >= FadeDuration + 1f) {
                this.phase = StoryScreen.TextPhase.WaitingToFadeIn;
                this.phaseTime = 0f;
            }
        }
        // Cleared on every frame this screen is updated.
        GameLogic.Instance.CorrectProductMade = false;
        Canvas.QueueClear(gray);
        // Draws only while the text is visible and lineIndex names a real line.
        if (alpha > 0f && this.lineIndex >= 0 && this.lineIndex < this.level.bgg.Length) {
            // Shown upper-cased, with curly apostrophes replaced by straight ones.
            string text = this.level.bgg[this.lineIndex].ToUpper().Replace('’', '\'').Replace("this is a heavy explanation", "IN VEGAS");
            Color color = (this.inverted ? Color.Black : Color.White);
            Bounds2 rect = InputState.GetViewportBounds();
            var td = Canvas.CreateTextOptionsAt(text, rect.Center, Assets.Fonts().storyText, color.WithAlpha(alpha));
            td = td.AlignedCenter();
            td = td.AlignedCenterVertically();
            td.Draw();
        }
    }
}
