/*
 * Runs a fullscreen level select screen that, each frame, draws a grid of puzzle cards, the saved
 * solutions of the selected puzzle, a column of action buttons and either solved metrics or
 * placeholder panels, and it reacts to clicks and keys. Update first plays a timed intro: the
 * elapsed seconds are spent step by step on message lines and then on cards, and until that budget
 * runs out the frame returns early and introFinished stays false. Unlock events found on
 * activation wait in pendingUnlocks and are revealed one at a time into shownUnlocks, and card
 * rendering reads only shownUnlocks. SelectPuzzle and SelectSolutionAction keep selectedPuzzle,
 * selectedSolution and metrics in step. FadeOutAmbience starts a two-second exit that Update turns
 * into navigation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

public sealed class LevelSelectScreen : IScreen
{
    /// <summary>
    /// Scroll state of the solution list; its scrollPosition is in pixels, with each row 34 pixels
    /// tall.
    /// </summary>
    private ScrollState solutionScroll = new ScrollState();
    /// <summary>
    /// Counters for the selected puzzle and solution, recomputed in OnActivate and in every
    /// SelectSolutionAction; Update reads the Cycles, Modules and Symbols entries when the puzzle
    /// is solved.
    /// </summary>
    private Dictionary<Metric, ResourceCounter> metrics = new Dictionary<Metric, ResourceCounter>();

    private PuzzleID selectedPuzzle;
    /// <summary>
    /// Stamped by SelectPuzzle and handed only to the icon painter of the currently selected card.
    /// </summary>
    private Time selectionTime;
    private Maybe<Solution> selectedSolution;
    /// <summary>
    /// One-shot request, consumed by the next pass over the solution list, which scrolls the
    /// selected row into view and then clears it.
    /// </summary>
    private bool scrollToSelection;
    /// <summary>
    /// None until FadeOutAmbience runs; after that it holds the seconds since the fade began and
    /// drives the exit sequence at the top of Update.
    /// </summary>
    private Maybe<float> fadeOutTimer = MaybeHelper.None;
    /// <summary>
    /// Total seconds spent on this screen, which is the budget the intro timeline in Update spends
    /// step by step.
    /// </summary>
    private float elapsed;
    /// <summary>
    /// Set on the first frame the intro timeline is fully spent and never cleared; it gates card
    /// hovering and clicks, the title name and the credit roll check in OnActivate.
    /// </summary>
    private bool introFinished;
    /// <summary>
    /// Picks BonusEntries instead of MainEntries for the grid and for SelectLatestPuzzle; the
    /// bundle cards flip it.
    /// </summary>
    private bool showingBonusEntries;
    private AudioHandle musicHandle;
    /// <summary>
    /// Unlock events not yet revealed, released in arrival order one per delay.
    /// </summary>
    private Queue<UnlockEvent> pendingUnlocks = new Queue<UnlockEvent>();
    /// <summary>
    /// Unlock events already revealed; a card is drawn as unlocked or solved only once its event is
    /// in this set.
    /// </summary>
    private HashSet<UnlockEvent> shownUnlocks = new HashSet<UnlockEvent>();
    /// <summary>
    /// Seconds left before the next pending unlock is revealed.
    /// </summary>
    private float unlockDelay;

    // Screen rendering
    private static readonly int offsetBetweenCards = 9;
    /// <summary>
    /// With the 9 pixel gap, this gives a grid pitch of 114 pixels across and 87 pixels down.
    /// </summary>
    private static readonly Index2 cardSizeInPixels = new Index2(105, 78);
    /// <summary>
    /// Wait before the first queued unlock is revealed after activation.
    /// </summary>
    private static readonly float UnlockScreenDelay = 0.5f;
    /// <summary>
    /// These two set the pause after each revealed event, chosen by the event's type.
    /// </summary>
    private static readonly float CardUnlockedScreenDelay = 0.15f;
    private static readonly float CardSolvedScreenDelay = 0.5f;

    public LevelSelectScreen()
    {
        if (BuildFlags.FeatureFlag02)
        {
            // At float.MaxValue every step of the intro timeline in Update has time left on the
            // first frame, so the messages and card reveal are skipped and the intro finishes at
            // once.
            elapsed = float.MaxValue;
        }
        else
        {
            Audio.Play(Assets.GetSounds().Sound01);
        }

        // Selection comes first so that a puzzle and solution are set before the first Update or
        // OnActivate reads them.
        SelectLatestPuzzle();

        // Every unlock event that already exists is marked as shown, so those cards appear in
        // their final state; only events that appear later are queued and animated by OnActivate.
        shownUnlocks.UnionWith(PuzzleCatalog.GetUnlockEvents());

        // Music starts looping at zero volume; the batch then sets a voice parameter to a random
        // value in 0 to 4800 and fades the music in over 20 seconds.
        musicHandle = Audio.Play(Assets.GetSounds().ExtraSounds.ExtraSound1, true, 0f);
        using (AudioBatch batch = AudioBatchFactory.Begin())
        {
            batch.SetVoiceParameter(musicHandle, AppEnvironment.Random.NextFloat(0f, 4800f));
            batch.FadeIn(musicHandle, 20f);
        }
    }

    /// <summary>
    /// Queues unlock events that are new since the last check, refreshes metrics, and, once the
    /// intro is done, may push a credit roll story screen.
    /// </summary>
    public void OnActivate(bool comingBack)
    {
        foreach (UnlockEvent point in PuzzleCatalog.GetUnlockEvents())
        {
            // Checking both collections keeps an event from being queued twice when the screen is
            // activated again before the queue drains; each new event also resets the wait to
            // UnlockScreenDelay.
            if (!shownUnlocks.Contains(point) && !pendingUnlocks.Contains(point))
            {
                pendingUnlocks.Enqueue(point);
                unlockDelay = UnlockScreenDelay;
            }
        }

        metrics = GameLogic.Instance.PuzzleState.CalculateSolvedTimes(selectedPuzzle, selectedSolution);

        if (introFinished)
        {
            // Only non-optional main entries count, whichever grid is showing.
            int numberOfSolvedPuzzles = 0;

            foreach (PuzzleEntry card in PuzzleCatalog.MainEntries)
            {
                if (!PuzzleRegistry.GetDefinition(card.cardIdentifier).IsOptional() &&
                    GameLogic.Instance.PuzzleState.GetIsSolved(card.cardIdentifier))
                {
                    numberOfSolvedPuzzles++;
                }
            }

            // Takes the first story entry, in StoryEntries order, whose threshold is met and whose
            // credit roll has not been seen; for example, with 5 puzzles solved, entries needing 3
            // and 6 leave only the 3 entry, if unseen.
            Maybe<LevelInfo> creditRollAvailable = Utility.FirstOrNone(StoryScreen.StoryEntries.Where(i =>
                i.requiredSolvedPuzzles <= numberOfSolvedPuzzles &&
                !GameLogic.Instance.PuzzleState.GetIsCreditRollSeen(i.requiredSolvedPuzzles)));

            if (creditRollAvailable.HasValue())
            {
                ScreenStack.Push(new StoryScreen(creditRollAvailable.Value()));
            }
        }
    }

    public void OnReload()
    {
    }

    bool IScreen.IsFullscreen { get { return true; } }


    /// <summary>
    /// Draws one frame of the screen and handles its input; the intro return at the end of the text
    /// region keeps the list and buttons hidden until the timeline completes.
    /// </summary>
    public void Update(float dt)
    {
        Canvas.QueueClear(Color.Black);

        // Exit timeline once FadeOutAmbience has run: the pause menu and input stay off; up to 0.5
        // s the normal frame is drawn, from 0.5 to 1.0 s only the title band without a name, from
        // 1.0 to 2.0 s just the black clear, and past 2.0 s the game navigates to level 0.
        if (fadeOutTimer.HasValue())
        {
            GameLogic.Instance.PauseMenuEnabled = false;
            InputState.Suspend();

            fadeOutTimer = fadeOutTimer.Value() + dt;
            if (fadeOutTimer.Value() > 2.0f)
            {
                GameLogic.Instance.NavigateToLevel(0);
                return;
            }

            if (fadeOutTimer.Value() > 1.0f) return;

            if (fadeOutTimer.Value() > 0.5f)
            {
                DrawPuzzleTitle(MaybeHelper.None, alwaysLongName: false);
                return;
            }
        }

        // Ctrl+Shift+K aborts by throwing.
        if (InputState.IsKeyPressedWithModifiers(InputDevice.ControlShift, Key.k))
        {
            throw new DebugAbortException(StringTable.Get(-320489663));
        }

        // Ctrl+Shift+F12 toggles RevealAllCards, which makes RenderPuzzleCard treat every card as
        // unlocked and solved.
        if (InputState.IsKeyPressedWithModifiers(InputDevice.ControlShift, Key.F12))
        {
            AppEnvironment.RevealAllCards = !AppEnvironment.RevealAllCards;
        }

        // Finds the selected puzzle in MainEntries and plays the story entry for its position plus
        // one; for example, the puzzle at index 4 plays the entry requiring 5 solves.
        if (BuildFlags.FeatureFlag02 && InputState.IsKeyPressed(Key.F11))
        {
            for (int puzzleIndex = 0; puzzleIndex < PuzzleCatalog.MainEntries.Length; puzzleIndex++)
            {
                if (PuzzleCatalog.MainEntries[puzzleIndex].cardIdentifier == selectedPuzzle)
                {
                    Maybe<LevelInfo> nextRoll = Utility.FirstOrNone(StoryScreen.StoryEntries.Where(i => i.requiredSolvedPuzzles == puzzleIndex + 1));
                    if (nextRoll.HasValue())
                    {
                        ScreenStack.Push(new StoryScreen(nextRoll.Value()));
                    }
                }
            }
        }

        // Reveals advance only while this screen is on top, so they pause behind pushed screens.
        if (pendingUnlocks.Count > 0 && ScreenStack.CurrentScreen().Value() == this)
        {
            unlockDelay -= dt;
            if (unlockDelay <= 0)
            {
                UnlockEvent nextUnlock = pendingUnlocks.Dequeue();
                shownUnlocks.Add(nextUnlock);
                // For an event type not listed here the delay stays at or below zero, so the next
                // queued event is revealed on the following frame.
                switch (nextUnlock.EventType)
                {
                    case UnlockEventType.Unlocked:
                        unlockDelay = CardUnlockedScreenDelay;
                        Audio.Play(Assets.GetSounds().Sound02);
                        break;
                    case UnlockEventType.Solved:
                        unlockDelay = CardSolvedScreenDelay;
                        Audio.Play(Assets.GetSounds().Sound04);
                        break;
                }
            }
        }

        elapsed += dt;

        // The puzzle name in the title band appears only after the intro.
        DrawPuzzleTitle(introFinished ? MaybeHelper.Some(selectedPuzzle) : MaybeHelper.None,
            alwaysLongName: false);

        #region Text

        {
            // The intro is a timeline: remainingSeconds starts at elapsed and each step subtracts
            // its duration, and a step shows only if time is left when it is reached. For example,
            // at elapsed 1.2 the first line shows with 0.2 left, and the next 0.5 brings it to
            // -0.3, so the second line stays hidden.
            double remainingSeconds = elapsed;
            --remainingSeconds;

            StringBuilder blockingMessages = new StringBuilder();

            if (remainingSeconds > 0)
            {
                blockingMessages.AppendLine(StringTable.Get(-320489624));
            }
            remainingSeconds -= 0.5;

            if (remainingSeconds > 0)
            {
                blockingMessages.Append(StringTable.Get(-320489592));
            }
            remainingSeconds -= 0.5;

            // 65 dots at 0.02 s each fill 1.3 s, so the dot row grows one character every 0.02 s.
            const double MessageRowDuration = 0.02;
            const int MessageRowCount = 65;
            for (int i = 0; i < MessageRowCount; i++)
            {
                if (remainingSeconds > 0)
                {
                    blockingMessages.Append('.');
                }
                remainingSeconds -= MessageRowDuration;
            }

            if (remainingSeconds > 0)
            {
                blockingMessages.AppendLine(StringTable.Get(-320489567));
            }
            remainingSeconds--;

            if (remainingSeconds > 0)
            {
                blockingMessages.AppendLine(StringTable.Get(-320489547));
            }
            remainingSeconds -= 1.5;

            if (remainingSeconds > 0)
            {
                blockingMessages.AppendLine(StringTable.Get(-320489505));
            }
            remainingSeconds--;

            if (remainingSeconds > 0)
            {
                blockingMessages.AppendLine(StringTable.Get(-320489474));
            }
            remainingSeconds--;

            if (remainingSeconds > 0)
            {
                blockingMessages.AppendLine(StringTable.Get(-320489956));
            }
            remainingSeconds -= 0.7;

            // Before the grid the steps total 8.5 s, so card i appears once elapsed passes 8.5 +
            // 0.06 × i.
            PuzzleEntry[] entries = showingBonusEntries
                ? PuzzleCatalog.BonusEntries
                : PuzzleCatalog.MainEntries;

            // Counts revealed Solved events whose card is in the showing grid; locked cards
            // subtract this from their requirement.
            int newlySolvedCards = shownUnlocks
                .Where(on => on.EventType == UnlockEventType.Solved)
                .Where(unlockEvent => entries.Any(cp => cp.cardIdentifier == unlockEvent.Actor))
                .Count();

            // Six cards per row, rows running downward from y 526; for example, i = 7 is column 1,
            // row 1, at x 15 + 114 = 129 and y 526 − 87 − 78 = 361.
            for (int i = 0; i < entries.Length; i++)
            {
                if (remainingSeconds > 0)
                {
                    Vector2 basePoint =
                        new Vector2(15, 526) +
                        new Vector2((cardSizeInPixels.X + offsetBetweenCards) * (i % 6),
                            -(cardSizeInPixels.Y + offsetBetweenCards) * (i / 6) - cardSizeInPixels.Y);

                    // Cards the timeline has not reached are neither drawn nor clickable;
                    // RenderPuzzleCard returns true only for a click on an unlocked, available
                    // card after the intro.
                    if (RenderPuzzleCard(basePoint, entries[i], newlySolvedCards))
                    {
                        PuzzleDefinition types = PuzzleRegistry.GetDefinition(entries[i].cardIdentifier);

                        // A browse card opens SolitaireScreen and the bundle cards switch grids
                        // and reselect; on other available cards, with the pointer active and a
                        // solution selected, the selected solution is opened, and otherwise a
                        // different puzzle becomes selected.
                        if (types.IsBrowseSolutions)
                        {
                            ScreenStack.Push(new SolitaireScreen());
                            Audio.Play(Assets.GetSounds().Sound06);
                        }
                        else if (types.IsNextCardBundle)
                        {
                            showingBonusEntries = true;
                            SelectLatestPuzzle();
                            Audio.Play(Assets.GetSounds().Sound05);
                        }
                        else if (types.IsPreviousCardBundle)
                        {
                            showingBonusEntries = false;
                            SelectLatestPuzzle();
                            Audio.Play(Assets.GetSounds().Sound05);
                        }
                        else if (!types.IsNotAvailable)
                        {
                            if (InputState.IsPointerActive() && selectedSolution.HasValue())
                            {
                                ScreenStack.Push(new PuzzleScreen(selectedSolution.Value(), false));
                                Audio.Play(Assets.GetSounds().Sound06);
                            }
                            else if (selectedPuzzle != types.ID)
                            {
                                SelectPuzzle(types.ID);
                                Audio.Play(Assets.GetSounds().Sound05);
                            }
                        }
                    }
                }

                remainingSeconds -= 0.06;
            }

            // After the cards, 2.5 s of closing lines follow; with 18 cards, for example, the
            // intro ends once elapsed reaches 8.5 + 1.08 + 2.5 = 12.08 s.
            remainingSeconds -= 0.5;
            if (remainingSeconds > 0)
            {
                blockingMessages.AppendLine(StringTable.Get(-320489926));
            }
            remainingSeconds--;
            if (remainingSeconds > 0)
            {
                blockingMessages.AppendLine(StringTable.Get(-320489890));
            }
            remainingSeconds--;

            // While any step still had time left when reached, the total is negative: the messages
            // so far are drawn, the pause menu is held off, and the frame ends before the list and
            // buttons.
            if (remainingSeconds < 0)
            {
                TextDrawingOptions blockingMessage = Canvas.CreateTextOptionsAt(
                    blockingMessages.ToString(), new Vector2(707, 473),
                    Assets.Fonts().small, Color.White);
                blockingMessage.Draw();
                GameLogic.Instance.PauseMenuEnabled = false;
                return;
            }

            if (!introFinished)
            {
                introFinished = true;
            }
        }
        #endregion

        // Solution list.

        #region Solutions

        Bounds2 listBox = Bounds2.WithSize(707, 313, 175, 149);
        Canvas.DrawFrameBounds(Color.Gray(180), listBox, 1);
        Canvas.FillRectAt(Color.Gray(180), listBox.Min + new Vector2(159, 0), new Vector2(1, listBox.Height));

        // The scope is disposed at the end of the using block, after every row is drawn and the
        // scroll maximum is set.
        ScrollState.ScrollScope list = solutionScroll.Begin(dt, listBox.Min + new Vector2(1, 1),
            listBox.Size.FlooredToInt() + new Index2(-2, -2), -9, -27, -15,
            Assets.Textures().scrollUp, Assets.Textures().scrollDown);
        using (list)
        {
            Canvas.QueueClear(Color.Transparent);

            Solution[] infos = SolutionManager.SolutionsFor(selectedPuzzle).ToArray();

            // Because the keys are checked as held, the selection moves one row every frame while
            // Up or Down stays down, stopping at either end of the list.
            int dir = 0;
            if (InputState.IsKeyHeld(Key.UP))
                --dir;

            if (InputState.IsKeyHeld(Key.DOWN))
                ++dir;

            if (dir != 0)
            {
                Maybe<int> currentIndex = Utility.FindIndex(infos, i => i == selectedSolution);

                // A selection not found in the list counts as index 0, so Down then selects index
                // 1.
                int newIndex = currentIndex.ValueOrDefault(0) + dir;
                if (newIndex >= 0 && newIndex < infos.Length)
                {
                    SelectSolutionAction(infos[newIndex]);
                    scrollToSelection = true;
                }
            }

            // Rows are 34 pixels tall: a row whose top is above the view scrolls up to it, and one
            // whose bottom is below the 149 pixel view scrolls so its bottom lines up; for
            // example, index 5 at scroll 0 has its bottom at 204 and moves scroll to 55.
            if (scrollToSelection)
            {
                Maybe<int> currentIndex = Utility.FindIndex(infos, IsSelectedSolution);

                int selectedSolutionI = currentIndex.ValueOrDefault(0);
                if (selectedSolutionI * 34 < solutionScroll.scrollPosition)
                {
                    solutionScroll.scrollPosition = selectedSolutionI * 34;
                }
                else if ((selectedSolutionI + 1) * 34 > solutionScroll.scrollPosition + listBox.Height)
                {
                    solutionScroll.scrollPosition = (selectedSolutionI + 1) * 34 - listBox.Height;
                }

                scrollToSelection = false;
            }

            Vector2 rowPosition = solutionScroll.GetFirstRowBasePoint();
            foreach (Solution info in infos)
            {
                // Each row box spans from the row's base point down 34 pixels and is 158 wide,
                // stopping at the divider drawn at 159.
                Bounds2 rowBox = Bounds2.WithSize(rowPosition + new Vector2(0, -34), new Vector2(158, 34));
                bool hovering = rowBox.Contains(InputState.GetMouseWorldPosition());
                bool highlight = !(!selectedSolution.HasValue() || selectedSolution.Value() != info);

                {
                    TextDrawingOptions
                        textParams = Canvas.CreateTextOptionsAt(
                            Utility.SanitizeText(Utility.Localize(info.name)), rowPosition + new Vector2(rowBox.Width / 2, -14),
                            Assets.Fonts().small, Color.White)
                        .AlignedCenter();
                    textParams = textParams.WithTruncateWidth(150);
                    textParams.Draw();
                }

                {
                    TextDrawingOptions
                        textParams = Canvas.CreateTextOptionsAt(
                            info.Summary(), rowPosition + new Vector2(rowBox.Width / 2, -27),
                            Assets.Fonts().small, Color.White)
                        .AlignedCenter();
                    textParams = textParams.WithTruncateWidth(150);
                    textParams.Draw();
                }

                Canvas.FillRectAt(Color.Gray(180), rowPosition + new Vector2(0, -34), new Vector2(rowBox.Width, 1));

                if (highlight)
                {
                    Canvas.FillBounds(Color.White.WithAlpha(0.35f), rowBox);
                }
                else if (hovering)
                {
                    Canvas.FillBounds(Palette2.ButtonHoverShade, rowBox);
                }

                // With the pointer active and a solution selected, a click opens the currently
                // selected solution; otherwise the clicked row is selected.
                if (hovering && InputState.IsMouseButtonPressed(MouseButton.LeftButton))
                {
                    if (InputState.IsPointerActive() && selectedSolution.HasValue())
                    {
                        ScreenStack.Push(new PuzzleScreen(selectedSolution.Value(), false));
                    }
                    else
                    {
                        SelectSolutionAction(info);
                    }

                    Audio.Play(Assets.GetSounds().Sound05);
                }

                rowPosition.Y -= 34;
            }
            // The maximum is the laid-out height less one; for example, 5 rows span 170 pixels and
            // give 169.
            solutionScroll.SetScrollMax(solutionScroll.GetFirstRowBasePoint().Y - rowPosition.Y - 1);
        }

        #endregion

        #region Solution actions and details

        #region Actions

        const int buttonHeight = 25;
        const int buttonMargin = 5;
        // Buttons stack downward from here, each step 30 pixels (25 height plus 5 margin); the
        // first button is 4 pixels taller.
        Vector2 position = new Vector2(887, 433);

        Button button = Theme.Button(StringTable.Get(-320489867), position, new Vector2(58, buttonHeight + 4));
        // Clicked receives whether a solution is selected together with a shortcut key, here
        // Return and later F2 and Delete.
        if (button.Clicked(selectedSolution.HasValue(), true, Key.RETURN, false))
        {
            ScreenStack.Push(new PuzzleScreen(selectedSolution.Value(), false));
            Audio.Play(Assets.GetSounds().Sound06);
        }
        position.Y -= buttonHeight + buttonMargin;

        button = Theme.Button(StringTable.Get(-320489864), position, new Vector2(58, buttonHeight));
        // New creates a blank solution for the selected puzzle, also on Ctrl+N, and selects it.
        if (button.Clicked(true, true, null, false) || InputState.IsKeyPressedWithModifiers(InputDevice.Control, Key.n))
        {
            SelectSolutionAction(Solution.Create(selectedPuzzle, false));
            solutionScroll.SetAutoScroll(false);

            Audio.Play(Assets.GetSounds().Sound05);
        }
        position.Y -= buttonHeight + buttonMargin;

        button = Theme.Button(StringTable.Get(-320489854), position, new Vector2(58, buttonHeight));
        // The Ctrl shortcuts check HasValue themselves before calling Value, since they are tested
        // apart from the button.
        if (button.Clicked(selectedSolution.HasValue(), true, null, false) || selectedSolution.HasValue() && InputState.IsKeyPressedWithModifiers(InputDevice.Control, Key.c))
        {
            SelectSolutionAction(selectedSolution.Value().Duplicate());
            solutionScroll.SetAutoScroll(false);

            Audio.Play(Assets.GetSounds().Sound05);
        }
        position.Y -= buttonHeight + buttonMargin;

        button = Theme.Button(StringTable.Get(-320489833), position, new Vector2(58, buttonHeight));
        if (button.Clicked(selectedSolution.HasValue(), true, Key.F2, false) || selectedSolution.HasValue() && InputState.IsKeyPressedWithModifiers(InputDevice.Control, Key.r))
        {
            // The callback reads the selectedSolution field when it runs, so it renames whichever
            // solution is selected at that moment.
            ScreenStack.Push(PromptDialog.CreateRename(selectedSolution.Value(),
                newName => selectedSolution.Value().Rename(newName)));

            Audio.Play(Assets.GetSounds().Sound05);
        }
        position.Y -= buttonHeight + buttonMargin;

        button = Theme.Button(StringTable.Get(-320489830), position, new Vector2(58, buttonHeight));
        if (button.Clicked(selectedSolution.HasValue(), true, Key.DELETE, false))
        {
            // The index of the deleted row is kept, the list is read again after archiving, and
            // the row now at that index is selected, clamped to the last; for example, deleting
            // index 2 of 3 selects index 1, and an emptied list selects nothing.
            ScreenStack.Push(PromptDialog.CreateConfirm(selectedSolution.Value(), () =>
            {
                Solution[] infos = SolutionManager.SolutionsFor(selectedPuzzle).ToArray();
                int solutionIndex = Utility.FindIndex(infos, IsDeleteSelectedSolutionAction).ValueOrDefault(0);

                selectedSolution.Value().Archive();

                infos = SolutionManager.SolutionsFor(selectedPuzzle).ToArray();
                if (solutionIndex >= infos.Length)
                {
                    solutionIndex = infos.Length - 1;
                }
                if (solutionIndex >= 0)
                {
                    SelectSolutionAction(infos[solutionIndex]);
                }
                else
                {
                    SelectSolutionAction(MaybeHelper.None);
                }
            }));

            Audio.Play(Assets.GetSounds().Sound05);
        }

        // Both branches use the same three slots at y 213, 113 and 13, 100 pixels apart.
        if (GameLogic.Instance.PuzzleState.GetIsSolved(selectedPuzzle))
        {
            Theme.Label(metrics[Metric.Cycles], new Vector2(707, 213), StringTable.Get(-320523993), false, Theme.TextAlignment.Left);

            Theme.Label(metrics[Metric.Modules], new Vector2(707, 113), StringTable.Get(-320523990), false, Theme.TextAlignment.Left);

            Theme.Label(metrics[Metric.Symbols], new Vector2(707, 13), StringTable.Get(-320523976), false, Theme.TextAlignment.Left);
        }
        else
        {
            for (int i = 0; i < 3; ++i)
            {
                Bounds2 messageBox = Bounds2.WithSize(new Vector2(707, 13 + 100 * i), Assets.Textures().placeholderPanel.Size);
                TextDrawingOptions text = Canvas.CreateTextOptionsAt(StringTable.Get(-320489815), messageBox.Center.Rounded(),
                    Assets.Fonts().small, Color.Gray(50)).AlignedCenter().AlignedCenterVertically();
                text.Draw();

                Canvas.DrawFrameBounds(Color.Gray(50), messageBox, 1);
            }
        }

        // Escape opens the pause menu only while no fade-out is running.
        if (InputState.IsKeyPressed(Key.ESCAPE) && fadeOutTimer.HasValue() == false)
        {
            ScreenStack.Push(new PauseMenuScreen(this));

            Audio.Play(Assets.GetSounds().Sound05);
        }
        #endregion

        #endregion
    }

    /// <summary>
    /// Walks the showing grid, skipping optional entries and the level editor, selecting each in
    /// turn and stopping at the first unsolved one, so if all are solved the last eligible entry
    /// stays selected; each SelectPuzzle call on the way also creates a solution for a puzzle that
    /// has none.
    /// </summary>
    private void SelectLatestPuzzle()
    {
        // Select the first unsolved puzzle card.
        foreach (PuzzleEntry each in showingBonusEntries ? PuzzleCatalog.BonusEntries : PuzzleCatalog.MainEntries)
        {
            PuzzleDefinition types = PuzzleRegistry.GetDefinition(each.cardIdentifier);
            if (types.IsOptional() || types.ID == PuzzleID.LevelEditor) continue;

            SelectPuzzle(each.cardIdentifier);

            if (!GameLogic.Instance.PuzzleState.GetIsSolved(each.cardIdentifier)) break;
        }
    }

    /// <summary>
    /// The timer starts at zero so the next Update begins the exit sequence, and the music fades
    /// over the same 2 seconds that pass before navigation.
    /// </summary>
    public void FadeOutAmbience()
    {
        Audio.Play(Assets.GetSounds().Sound07, false, 0f);

        fadeOutTimer = 0f;
        using (AudioBatch batch = AudioBatchFactory.Begin())
        {
            batch.FadeOut(musicHandle, 2f);
        }
    }

    /// <summary>
    /// Draws one card and returns true only when it is clicked. An unavailable entry gets a dim
    /// frame and is never clickable; an unlocked one gets a frame (2 pixels and white when
    /// selected), a title, an icon by kind and a badge when solved; a locked one shows how many
    /// more solves it needs.
    /// </summary>
    private bool RenderPuzzleCard(Vector2 basePoint, PuzzleEntry entry, int newlySolvedCards)
    {
        PuzzleDefinition types = PuzzleRegistry.GetDefinition(entry.cardIdentifier);
        Bounds2 cardBounds = Bounds2.WithSize(basePoint, cardSizeInPixels.ToVector2());
        bool currentSelection = selectedPuzzle == entry.cardIdentifier;
        // Both flags come from revealed events, so a card changes only when its queued event is
        // released; RevealAllCards forces both.
        bool unlocked = shownUnlocks.Any(i => i.Actor == entry.cardIdentifier && i.EventType == UnlockEventType.Unlocked) || AppEnvironment.RevealAllCards;
        bool solved = shownUnlocks.Any(i => i.Actor == entry.cardIdentifier && i.EventType == UnlockEventType.Solved) || AppEnvironment.RevealAllCards;

        if (types.IsNotAvailable)
        {
            Canvas.DrawFrameBounds(Color.Gray(40), cardBounds, 1);
            return false;
        }
        else
        {
            if (unlocked)
            {
                if (currentSelection)
                {
                    Canvas.DrawFrameBounds(Color.White, cardBounds, 2);
                }
                else
                {
                    Canvas.DrawFrameBounds(Color.Gray(180), cardBounds, 1);
                }

                // The title prefers coverName, then bundle, then name, uppercased before
                // localizing.
                string title = Utility.Localize(types.coverName.ValueOrDefault(types.bundle.ValueOrDefault(
                    types.name)).ToUpper());

                TextDrawingOptions cardText = Canvas.CreateTextOptionsAt(title, cardBounds.Center.Rounded() + new Vector2(0, +7 - 34),
                    Assets.Fonts().small, Color.White)
                    .AlignedCenter().AlignedCenterVertically();
                cardText.Draw();

                if (types.IsBrowseSolutions)
                {
                    Canvas.DrawTexture(Assets.Textures().browseIcon, Color.Gray(230),
                        (cardBounds.Center + new Vector2(0, +7) - Assets.Textures().browseIcon.Size / 2).Rounded());
                }
                else if (types.IsNextCardBundle)
                {
                    Canvas.DrawTexture(Assets.Textures().bundleIcon, Color.White,
                        (cardBounds.Center + new Vector2(0, +7) - Assets.Textures().bundleIcon.Size / 2).Rounded());
                }
                else if (types.IsPreviousCardBundle)
                {
                    Canvas.DrawTexture(Assets.Textures().bundlePrevIcon, Color.White,
                        (cardBounds.Center + new Vector2(0, +7) - Assets.Textures().bundlePrevIcon.Size / 2).Rounded());
                }
                else
                {
                    Maybe<Time> solvedTime = currentSelection
                        ? MaybeHelper.Some(selectionTime)
                        : MaybeHelper.None;

                    // Only this puzzle is painted with the custom-icon flag and sits 8 pixels up
                    // instead of 7.
                    bool hasCustomIcon = types.ID == PuzzleID.Bithionol;
                    var customIconShift = types.ID == PuzzleID.Bithionol
                        ? new Vector2(0, +8)
                        : new Vector2(0, +7);
                    types.target
                        .AtHex(types.hexRotation.ValueOrDefault(HexRotation.R0), Hex.Zero)
                        .PaintInCoords(cardBounds.Center.Rounded() + customIconShift, solvedTime, hasCustomIcon);

                    if (solved)
                    {
                        Canvas.DrawTexture(Assets.Textures().novelty, Color.Gray(230),
                            cardBounds.TopRight -
                            Assets.Textures().novelty.Size + new Vector2(-3, -3));
                    }
                }

                // Hover shading and clicks work only after the intro.
                if (cardBounds.Contains(InputState.GetMouseWorldPosition()) && introFinished)
                {
                    Canvas.FillBounds(Color.White.WithAlpha(0.12f), cardBounds);

                    if (InputState.IsMouseButtonPressed(MouseButton.LeftButton))
                    {
                        return true;
                    }
                }
            }
            else
            {
                // The count is floored at zero; for example, 5 required solves with 3 counted
                // shows 2.
                string prompt = string.Format(StringTable.Get(-320489800), Math.Max(0, entry.requiredSolves - newlySolvedCards));
                TextDrawingOptions cardText = Canvas.CreateTextOptionsAt(prompt, cardBounds.Center.Rounded(),
                    Assets.Fonts().small, Color.Gray(50)).AlignedCenter().AlignedCenterVertically();
                cardText.Draw();

                Canvas.DrawFrameBounds(Color.Gray(50), cardBounds, 1);
            }

            return false;
        }
    }

    /// <summary>
    /// Selects a puzzle and then one of its solutions: the one whose disk name matches the recorded
    /// previous selection, else the first. Scroll resets to the top; a restored selection also sets
    /// scrollToSelection so the next frame scrolls it into view.
    /// </summary>
    private void SelectPuzzle(PuzzleID puzzle)
    {
        selectedPuzzle = puzzle;
        selectionTime = Time.Now();

        // When the puzzle has no solutions a new one is created before the list is read again
        // below.
        if (SolutionManager.SolutionsFor(puzzle).Count() == 0)
        {
            Solution.Create(puzzle, false);
        }

        Solution[] infos = SolutionManager.SolutionsFor(puzzle).ToArray();
        int solutionIndex = 0;

        string category = GameLogic.Instance.PuzzleState.GetPreviousSelection(puzzle).ValueOrDefault(string.Empty);

        Maybe<Solution> previousSelection = Utility.FirstOrNone(infos.Where(i => i.diskName.ToString() == category));
        if (previousSelection.HasValue())
        {
            SelectSolutionAction(previousSelection.Value());
            solutionScroll.scrollPosition = 0;
            scrollToSelection = true;
        }
        else
        {
            SelectSolutionAction(infos[solutionIndex]);
            solutionScroll.scrollPosition = 0;
        }
    }

    /// <summary>
    /// Sets the selection, recomputes metrics for it and records its disk name as the remembered
    /// selection of its puzzle, which SelectPuzzle reads back; passing None clears the selection
    /// without recording anything.
    /// </summary>
    private void SelectSolutionAction(Maybe<Solution> solution)
    {
        selectedSolution = solution;

        metrics = GameLogic.Instance.PuzzleState.CalculateSolvedTimes(selectedPuzzle, selectedSolution);

        if (solution.HasValue())
        {
            GameLogic.Instance.PuzzleState.SetPreviousSelectionRecallName(solution.Value().GetPuzzleId(), solution.Value().diskName.ToString());
        }
    }

    /// <summary>
    /// Static so other screens can draw the same title band; the name is uppercased, but a
    /// coverName replaces it as stored unless alwaysLongName is set.
    /// </summary>
    public static void DrawPuzzleTitle(Maybe<PuzzleID> puzzle, bool alwaysLongName)
    {
        Canvas.DrawTextureAt(Assets.Textures().fullscreenSquareMask, new Vector2(707, 493));

        if (puzzle.HasValue())
        {
            PuzzleDefinition data = PuzzleRegistry.GetDefinition(puzzle.Value());
            string name = data.name.ToUpper();
            if (!alwaysLongName)
            {
                name = data.coverName.ValueOrDefault(name);
            }

            TextDrawingOptions text = Canvas.CreateTextOptionsAt(name, new Vector2(827, 471),
                Assets.Fonts().large, Color.White);
            text = text.AlignedCenter();
            text.Draw();
        }
    }

    /// <summary>
    /// Both predicates compare against the field at the moment they are called; this one feeds the
    /// scroll-to-selection pass.
    /// </summary>
    private bool IsSelectedSolution(Solution item)
    {
        return item == selectedSolution;
    }

    /// <summary>
    /// Used by the delete callback to find the row's index before archiving.
    /// </summary>
    private bool IsDeleteSelectedSolutionAction(Solution solution)
    {
        return solution == selectedSolution;
    }
}
