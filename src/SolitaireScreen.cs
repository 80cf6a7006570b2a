/*
 * Runs a card solitaire minigame in which 36 shuffled cards are dealt round-robin from a stock
 * onto six columns, and the player then drags descending runs between columns until four columns
 * each hold a full nine-card run and lock. Update draws the header buttons every frame and then
 * shows either the help menu or UpdateBoard. UpdateBoard advances the game phase, handles picking
 * up and dropping, and draws everything through the recursive updateitem. The game itself is a
 * SolitaireState kept on GameLogic.Instance, so it outlasts the screen, while PendingMove carries
 * the run in the player's hand from frame to frame. A win raises the saved SolitaireWinCount and
 * passes the assist flag to PegboardState.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public sealed class SolitaireScreen : IScreen
{
	/// <summary>
	/// The run in the player's hand. While it has a value, Escape does not leave the screen, no new
	/// pickup starts and face-up flags are not refreshed.
	/// </summary>
	Maybe<PendingMove> moveLastUpdate;
	/// <summary>
	/// True while the help pages replace the board.
	/// </summary>
	bool menu;
	Maybe<float> timeUntilMusicFade = MaybeHelper.None;
	Maybe<float> timeUntilInstaSolve = MaybeHelper.None;
	public SolitaireScreen()
	{
		// The state is rebuilt only when none exists, so reopening the screen resumes the game in
		// progress.
		if(state() == null)
			resetstate();
	}
	
	/// <summary>
	/// Seconds before the first card is dealt after a reset.
	/// </summary>
	static readonly float TIME_UNTIL_SLIDE_CHECK = 1.0f;
	/// <summary>
	/// Seconds between later deals. With six columns a column gets a new card every 0.6 s, longer
	/// than the 0.2 s slide, so each card lands before the next one targets the same column.
	/// </summary>
	static readonly float TIME_UNTIL_MUSIC_FADE = 0.1f;
	/// <summary>
	/// Seconds a dealt card takes to slide from the stock to its column.
	/// </summary>
	static readonly float INSTA_SOLVE_FADE_IN_TIME = 0.2f;
	/// <summary>
	/// Spacing between cards in a fanned column. It is passed negated, so each card is drawn 16
	/// units lower in Y than the card it rests on.
	/// </summary>
	static readonly int UNOFFICIAL_PUZZLE_PEGBOARD_OFFSET = 16;
	
	SolitaireState state()
	{
		return GameLogic.Instance.solitaireState;
	}

	public void OnActivate(bool firstTimeActivating)
	{
	}
	
	public void OnReload()
	{
	}
	
	bool IScreen.IsFullscreen { get { return false; } }
	/// <summary>
	/// Buttons are laid out left to right, each keyWidth plus KEY_MARGIN after the one before: with
	/// a key 100 wide, Reset sits at X 324 and Menu at X 434.
	/// </summary>
	public void Update(float dt)
	{
		Canvas.QueueClear(Color.Black);
		
		const int KEY_MARGIN = 10;
		
		int keyWidth = (int)Assets.Textures().solitaire.key.GetWidth();
		Vector2 cursor = new Vector2(214f, 9f);
		
		Canvas.DrawTexture(Assets.Textures().solitaire.key, Color.Gray(70), cursor);
		
		Canvas.CreateTextOptionsAt(string.Format(StringTable.solitaireScreenPuzzle, GameLogic.Instance.solitaireWins.count()), cursor + new Vector2(keyWidth / 2, 10f), Assets.Fonts().fntDouble, Color.White).AlignedCenter().Draw();

		cursor.X += keyWidth + KEY_MARGIN;
		if(Theme.Button(StringTable.solitaireScreenReset, cursor).Clicked(!menu, true, default(Key?), moveLastUpdate.HasValue()))
		{
			resetstate();
			Audio.Play(Assets.GetSounds().Sound08);
		}

		cursor.X += keyWidth + KEY_MARGIN;
		if(Theme.Button(StringTable.solitaireScreenMenu, cursor).Clicked(!menu, true, default(Key?), moveLastUpdate.HasValue()))
		{
			menu = !menu;
			Audio.Play(Assets.GetSounds().Sound08);
		}

		// Escape first closes the menu, and leaves the screen only with the menu shut and nothing
		// in hand. With a run in hand it is left to UpdateBoard, which puts the run back.
		if(InputState.IsKeyPressed(Key.ESCAPE))
		{
			if(menu)
			{
				menu = false;
				Audio.Play(Assets.GetSounds().Sound03);
			}
			else if(!moveLastUpdate.HasValue())
			{
				ScreenStack.Pop();
				Audio.Play(Assets.GetSounds().Sound03);
			}
		}
		if(menu && InputState.IsMouseButtonPressed(MouseButton.MiddleButton))
		{
			menu = false;
			Audio.Play(Assets.GetSounds().Sound03);
		}

		// While the menu is open the board is neither advanced nor drawn, so deal timers and
		// animations pause.
		if(menu)
			DrawMenu(dt);
		else
			UpdateBoard(dt);
	}
	
	/// <summary>
	/// Draws the four help pictures in a two-by-two grid, each caption upper-cased and centred on
	/// its picture's middle, 15 units off in Y.
	/// </summary>
	public void DrawMenu(float dt)
	{
		System.Action<Vector2, Texture, string> drawblock2 = (Vector2 pos, Texture t, string s) =>
		{
			Canvas.DrawTextureAt(t, pos);
			Canvas.CreateTextOptionsAt(s.ToUpper(), pos + new Vector2(t.GetWidth() / 2f, -15f), Assets.Fonts().fntDouble, Color.White).WithLineSpacing(1.1f).AlignedCenter().Draw();
		};

		drawblock2(new Vector2(108, 325), Assets.Textures().solitaire.help1, StringTable.solitaireScreenText1);
		drawblock2(new Vector2(506, 325), Assets.Textures().solitaire.help2, StringTable.solitaireScreenText2);
		drawblock2(new Vector2(108, 81), Assets.Textures().solitaire.help3, StringTable.solitaireScreenText3);
		drawblock2(new Vector2(506, 81), Assets.Textures().solitaire.help4, StringTable.solitaireScreenText4);
	}
	
	/// <summary>
	/// Order matters here: the rules run first, then face-up flags, then drawing of columns and
	/// stock (which writes each item's position), then the animations that read those positions,
	/// then the held run so it is drawn over everything, and last the banner.
	/// </summary>
	public void UpdateBoard(float dt)
	{
		//update the board
		if(state().Phase == GamePhase.GameInProgress)
		{
			state().dealTimer = state().dealTimer - dt;
			if(state().dealTimer <= 0)
			{
				// The stock loses one card per deal, so this index advances by one each time and
				// wraps after the sixth column.
				int goalIdx = (36 - state().Stock.EnumerateStack().Count()) % state().Columns.Length;
				SolitaireItem movingItem = state().Stock.stackTop();
				movingItem.IsFaceUp = true;
				// animate detaches the card first, so the itemAbove check below sees only cards
				// still waiting. Checking earlier would count the card just dealt.
				animate(movingItem, state().Columns[goalIdx].stackTop());
				Audio.Play(Assets.GetSounds().Sound16);
				Maybe<SolitaireItem> nextMovingItem = state().Stock.itemAbove();
				if(nextMovingItem.HasValue())
					state().dealTimer = TIME_UNTIL_MUSIC_FADE;
				else
					state().Phase = GamePhase.NoMoreCardsLeft;
			}
		}
		else if(state().Phase == GamePhase.NoMoreCardsLeft)
		{
			// Columns are checked for locking only while nothing is held.
			if(!moveLastUpdate.HasValue())
			{
				foreach(SolitaireItem goal in state().Columns)
				{
					if(goal.IsLocked)
						continue;
					
					SolitaireItem[] items = goal.EnumerateStack().ToArray();
					
					// Only values 6 to 14 exist, so nine cards each one lower than the one before
					// can only be the run 14 down to 6, whatever their suits. Such a column locks
					// and no longer takes pickups, drops or checks.
					if(items.Length == 9)
					{
						//check for a straight
						bool solved = true;
						for(int i = 0; i < 8; ++i)
						{
							if(items[i].cardNumber != items[i + 1].cardNumber + 1)
							{
								solved = false;
								break;
							}
						}
						if(solved)
						{
							goal.IsLocked = true;
							Audio.Play(Assets.GetSounds().Sound21);
						}
					}
				}
			}
		
			// A pickup also waits for running deal animations, so the last dealt card must land
			// before any card can be grabbed.
			if(!moveLastUpdate.HasValue() && InputState.IsMouseButtonPressed(MouseButton.LeftButton) && state().Animations.Count == 0)
			{
				//pick the topmost movable card under the mouse
				Maybe<SolitaireItem> topItemInStackUnderMouse = MaybeHelper.None;
				bool wasPeeking = false;
				foreach(SolitaireItem dizzytop in state().Columns)
				{
					if(dizzytop.IsLocked)
						continue;
					
					SolitaireItem item = dizzytop.stackTop();
					// Walks down from the top card, so the first hit is the card drawn in front. A
					// card counts only if everything on it forms a descending run, and the column
					// base never counts because isReachable rejects non-cards.
					while(true)
					{
						if(item.visibleBounds().Contains(InputState.GetMouseWorldPosition()) && isReachable(item))
						{
							topItemInStackUnderMouse = item;
							// Taking from a column with a loose card ends its loose state. The
							// flag travels with the move, so the card can be restored or refused
							// another off-sequence placement.
							if(dizzytop.peekingTop)
							{
								dizzytop.peekingTop = false;
								wasPeeking = true;
							}
							break;
						}
						Maybe<SolitaireItem> below = item.itemBelow();
						if(!below.HasValue())
							break;
						item = below.Value();
					}
				}
				
				if(topItemInStackUnderMouse.HasValue())
				{
					// oldGround is where a cancelled or refused drop returns the run, and
					// pickupOffset keeps the cursor on the same point of the card while it is
					// dragged.
					moveLastUpdate = new PendingMove()
					{
						movingItem = topItemInStackUnderMouse.Value(),
						oldGround = topItemInStackUnderMouse.Value().itemBelow().Value(),
						pickupOffset = topItemInStackUnderMouse.Value().position - InputState.GetMouseWorldPosition(),
						wasPeeking = wasPeeking,
					};
					// Detaching takes the run out of its column, so column drawing and drop
					// targeting no longer see it.
					topItemInStackUnderMouse.Value().SetParent(MaybeHelper.None);
					Audio.Play(Assets.GetSounds().Sound08);
				}
			}
			else if(moveLastUpdate.HasValue())
			{
				// Left click tries to drop. Middle click or Escape keep the default target, which
				// puts the run back where it came from.
				if(InputState.IsMouseButtonPressed(MouseButton.LeftButton) || InputState.IsMouseButtonPressed(MouseButton.MiddleButton) || InputState.IsKeyPressed(Key.ESCAPE))
				{
					// pieces is the held card's drawn rectangle. Column tops whose visible bounds
					// overlap it compete by the distance of their top-left corners, and a
					// candidate must be nearer than the old ground, which starts as the best.
					Bounds2 pieces = Bounds2.WithSize(InputState.GetMouseWorldPosition() + moveLastUpdate.Value().pickupOffset, Assets.Textures().solitaire.cardGround.Size);
					SolitaireItem dropTargetItem = moveLastUpdate.Value().oldGround;
					float closestItemDistance = Vector2.Distance(moveLastUpdate.Value().oldGround.position, pieces.Min);
					if(InputState.IsMouseButtonPressed(MouseButton.LeftButton))
					{
						foreach(SolitaireItem targetTop in state().Columns)
						{
							SolitaireItem target = targetTop.stackTop();
							if(target.visibleBounds().Overlaps(pieces))
							{
								float cd = Vector2.Distance(target.visibleBounds().Min, pieces.Min);
								if(cd < closestItemDistance)
								{
									dropTargetItem = target;
									closestItemDistance = cd;
								}
							}
						}
						// moveRight is false for a card that was loose, so it cannot be placed
						// off-sequence a second time.
						if(!tryToDropOn(moveLastUpdate.Value().movingItem, dropTargetItem, !moveLastUpdate.Value().wasPeeking))
						{
							dropTargetItem = moveLastUpdate.Value().oldGround;
						}
					}
					
					// A run returning to its old ground becomes loose again only if it was loose
					// before. A drop onto a card that is not exactly one higher can only be a
					// single card under rule 3, and it becomes the column's loose card and marks
					// the game as assisted: a 7 on a 12 turns loose, a 7 on an 8 does not.
					if(dropTargetItem == moveLastUpdate.Value().oldGround ?
					   moveLastUpdate.Value().wasPeeking :
					   (dropTargetItem.kind == ItemKind.Card && dropTargetItem.cardNumber != moveLastUpdate.Value().movingItem.cardNumber + 1))
					{
						// The loose flag lives on the column base, found through stackBottom.
						dropTargetItem.stackBottom().peekingTop = true;
						state().usedAssist = true;
					}
					
					moveLastUpdate.Value().movingItem.SetParent(dropTargetItem);
					
					moveLastUpdate = MaybeHelper.None;
					
					Audio.Play(Assets.GetSounds().Sound16);
				}
			}
			
			// Four locked columns use all 36 cards (4 × 9), which is the win; Ctrl+Shift+F11 also
			// takes this path. Changing the phase keeps this block from running again.
			if(state().IsSolved() || InputState.IsKeyPressedWithModifiers(InputDevice.ControlShift, Key.F11))
			{
				Audio.Play(Assets.GetSounds().Sound22);
				// setCount saves the raised win count at once.
				GameLogic.Instance.pegboardState.setSlide(state().usedAssist);
				GameLogic.Instance.solitaireWins.setCount(GameLogic.Instance.solitaireWins.count() + 1);
				state().Phase = GamePhase.SuccessfulSolvingAnimation;
				state().completionTimer = 0f;
			}
		}

		//update which cards can be picked up
		if(!moveLastUpdate.HasValue())
		{
			foreach(SolitaireItem goal in state().Columns)
			{
				foreach(SolitaireItem item in goal.EnumerateStack())
				{
					item.IsFaceUp = isReachable(item);
				}
			}
		}
		
		//draw the columns and the stock
		for(int i = 0; i < state().Columns.Length; ++i)
		{
			// A locked column collapses: lockedTimer remaps its spacing from -16 toward 0.7 over
			// 0.15 s, and it is drawn without faces, so once the spacing stops being negative only
			// the top back shows.
			if(state().Columns[i].IsLocked)
			{
				state().Columns[i].lockedTimer += dt;
				float faceAt = Utility.remap(state().Columns[i].lockedTimer, 0f, 0.15f, -UNOFFICIAL_PUZZLE_PEGBOARD_OFFSET, 0.7f);
				updateitem(dt, state().Columns[i], false, faceAt, new Vector2(240 + 82 * i, 300), false);
			}
			else
			{
				// Columns stand 82 units apart from X 240, so the sixth column (index 5) is at X
				// 650.
				updateitem(dt, state().Columns[i], true, -UNOFFICIAL_PUZZLE_PEGBOARD_OFFSET, new Vector2(240 + 82 * i, 300), state().Columns[i].peekingTop);
			}
		}
		// The stock is drawn as backs with a positive spacing, so only its top card shows.
		updateitem(dt, state().Stock, false, 0.5f, new Vector2(444f, 413f), false);
		if(!state().usedAssist)
			Canvas.DrawTextureAt(Assets.Textures().solitaire.noAssistBadge, new Vector2(938f, 12f));
		
		//animate items that are going to a new stack, and remove all finished animations
		foreach(SolitaireAnimation anim in state().Animations)
		{
			// Target positions were written by the column drawing earlier this frame. A card
			// target gets 16 subtracted from Y so the card lands in the next fanned slot, while an
			// empty column's base is itself the first slot.
			Vector2 end = anim.Target.position;
			if(anim.Target.kind == ItemKind.Card)
				end.Y -= UNOFFICIAL_PUZZLE_PEGBOARD_OFFSET;
			
			anim.currentTime += dt;
			updateitem(dt, anim.Source, true, 0f, Utility.Lerp(anim.StartPosition, end, Utility.ease2(anim.currentTime / INSTA_SOLVE_FADE_IN_TIME)), false);
		}
		// Finished animations are copied into an array first, because removing from the set while
		// enumerating it would throw. Parenting then makes the card part of that column's stack.
		foreach(SolitaireAnimation anim in state().Animations.Where(a => a.currentTime >= INSTA_SOLVE_FADE_IN_TIME).ToArray())
		{
			anim.Source.SetParent(anim.Target);
			state().Animations.Remove(anim);
		}
		
		//the card which is currently picked up by the player
		if(moveLastUpdate.HasValue())
		{
			// Drawn after everything else so the held run stays on top, at a position rounded to
			// whole units.
			updateitem(dt, moveLastUpdate.Value().movingItem, true, -UNOFFICIAL_PUZZLE_PEGBOARD_OFFSET, (InputState.GetMouseWorldPosition() + moveLastUpdate.Value().pickupOffset).Rounded(), moveLastUpdate.Value().wasPeeking);
		}
		
		//finally, the solved banner
		if(state().Phase == GamePhase.SuccessfulSolvingAnimation)
		{
			state().completionTimer += dt;
			Canvas.DrawTextureAt(Assets.Textures().solitaire.solvedBanner, new Vector2(381, 316));
			Canvas.CreateTextOptionsAt(StringTable.solitaireScreenSolved, new Vector2(481, 344), Assets.Fonts().fntBig, Color.White).AlignedCenter().Draw();
		}
	}
	
	/// <summary>
	/// Replaces the whole state rather than clearing it, so the columns, stock, animations and
	/// timers all start fresh. The first deal then waits 1 s, and PegboardState's assist record is
	/// cleared as well.
	/// </summary>
	void resetstate()
	{
		GameLogic.Instance.solitaireState = new SolitaireState();
		state().dealTimer = TIME_UNTIL_SLIDE_CHECK;
		GameLogic.Instance.pegboardState.reset();
	}
	
	/// <summary>
	/// A card can be picked up only if every card stacked on it is one lower than the card it rests
	/// on. From a 9, the stack 9, 8, 7 passes but 9, 8, 6 fails at the 6, and a top card always
	/// passes.
	/// </summary>
	bool isReachable(SolitaireItem destroot)
	{
		if(destroot.kind != ItemKind.Card)
			return false;
		SolitaireItem candidate = destroot;
		while(candidate.itemAbove().HasValue())
		{
			if(candidate.itemAbove().Value().cardNumber != candidate.cardNumber - 1)
				return false;
			candidate = candidate.itemAbove().Value();
		}
		return true;
	}
	
	/// <summary>
	/// The rules are checked in order and the first that applies decides. Rule 3 lets a single card
	/// break the sequence when moveRight is true, and UpdateBoard then makes it the column's loose
	/// card.
	/// </summary>
	bool tryToDropOn(SolitaireItem src, SolitaireItem dst, bool moveRight)
	{
		//1. dst is an empty column
		if(dst.kind == ItemKind.Column)
			return true;
		
		//2. the column of dst is neither holding a loose card nor locked
		SolitaireItem bottom = dst.stackBottom();
		if(bottom.peekingTop || bottom.IsLocked)
			return false;
		
		//3. a single card may be placed anywhere
		if(moveRight && !src.itemAbove().HasValue())
			return true;
		
		//4. the value of dst is exactly one more than the value of the src
		return dst.cardNumber == src.cardNumber + 1;
	}
	/// <summary>
	/// Detaches the card and starts a slide from its current position. The card joins movingUnderOn
	/// only once UpdateBoard sees the slide reach INSTA_SOLVE_FADE_IN_TIME.
	/// </summary>
	void animate(SolitaireItem item, SolitaireItem movingUnderOn)
	{
		item.SetParent(MaybeHelper.None);
		state().Animations.Add(new SolitaireAnimation()
		{
			Source = item,
			StartPosition = item.position,
			Target = movingUnderOn,
			currentTime = 0f,
		});
	}
	
	/// <summary>
	/// Draws an item and, by recursion through itemAbove, everything stacked on it, storing each
	/// item's position on the way. Each card shifts the next one by faceUpAmount in Y while a base
	/// does not, so with -16 a column at Y 300 puts its first card at 300 and its second at 284.
	/// </summary>
	void updateitem(float dt, SolitaireItem pos, bool handledownman, float faceUpAmount, Vector2 cumulativeOffset, bool peekingTop)
	{
		pos.position = cumulativeOffset;
		Vector2 cardPosition = cumulativeOffset.Rounded();
		if(pos.kind == ItemKind.Card)
		{
			// With faces off, a card draws only a back, and only when it is the top card or the
			// spacing is negative, so a collapsed stack shows a single back.
			if(handledownman)
			{
				Color foregroundColor = Color.White;
				Color backgroundColor = Color.Black;
				Texture background = Assets.Textures().solitaire.cardGround;
				Vector2 backgroundOffset = Vector2.Zero;
				// Only the top card of a loose column is drawn inverted. Face cards 11 to 14
				// switch to a held picture while this card is the one being carried.
				if(peekingTop && !pos.itemAbove().HasValue())
				{
					foregroundColor = Color.Black;
					backgroundColor = Color.White;
					background = Assets.Textures().solitaire.cardGroundInverted;
					backgroundOffset = new Vector2(-1, -1);
					bool moving = moveLastUpdate.HasValue() && moveLastUpdate.Value().movingItem == pos;
					switch(pos.cardNumber)
					{
					case 11:      background = moving ? Assets.Textures().solitaire.jackInvertedHeld  : Assets.Textures().solitaire.jackInverted  ; break;
					case 12:      background = moving ? Assets.Textures().solitaire.queenInvertedHeld : Assets.Textures().solitaire.queenInverted ; break;
					case 13:      background = moving ? Assets.Textures().solitaire.kingInvertedHeld  : Assets.Textures().solitaire.kingInverted  ; break;
					case 14:      background = moving ? Assets.Textures().solitaire.aceInvertedHeld   : Assets.Textures().solitaire.aceInverted   ; break;
					}
				}
				else
				{
					switch(pos.cardNumber)
					{
					case 11:      background = Assets.Textures().solitaire.jack      ; break;
					case 12:      background = Assets.Textures().solitaire.queen     ; break;
					case 13:      background = Assets.Textures().solitaire.king      ; break;
					case 14:      background = Assets.Textures().solitaire.ace       ; break;
					}
				}
				
				Texture suitMod = null;
				switch(pos.suit)
				{
					case Suit.Spade: suitMod = Assets.Textures().solitaire.spadeSmall;break;
					case Suit.Cup: suitMod = Assets.Textures().solitaire.cupSmall;break;
					case Suit.Diamond: suitMod = Assets.Textures().solitaire.diamondSmall;break;
					case Suit.Club: suitMod = Assets.Textures().solitaire.clubSmall;break;
				}
				Canvas.DrawTextureAt(background, cardPosition + backgroundOffset);
				// Number cards get corner labels: a patch in the background colour is filled at
				// two corners, wider for the two digits of 10, and the number is written over each
				// patch, the second one turned by π.
				if(pos.cardNumber <= 10)
				{
					if(pos.cardNumber == 10)
					{
						Canvas.FillBounds(backgroundColor, Bounds2.WithSize(4, 79, 14, 12).Translated(cardPosition));
						Canvas.FillBounds(backgroundColor, Bounds2.WithSize(53, 4, 14, 12).Translated(cardPosition));
					}
					else
					{
						Canvas.FillBounds(backgroundColor, Bounds2.WithSize(4, 79, 10, 13).Translated(cardPosition));
						Canvas.FillBounds(backgroundColor, Bounds2.WithSize(57, 4, 11, 12).Translated(cardPosition));
					}
					string str = pos.cardNumber.ToString();
					Canvas.CreateTextOptionsAt(str, cardPosition + new Vector2(4, 82), Assets.Fonts().fntSmall, foregroundColor).Draw();
					Canvas.CreateTextOptionsAt(str, cardPosition + new Vector2(67, 13), Assets.Fonts().fntSmall, foregroundColor).WithTransform(Matrix4.RotateMatrix((float)Math.PI)).Draw();
					
					// Places a suit pip at a fraction of a 20 by 58 grid starting at (19, 12), so
					// dot(1, 0.5) lands at (39, 41) from the card's corner.
					System.Action<float, float> dot = (float xs, float ys) =>
					{
						Canvas.DrawTexture(suitMod, foregroundColor, cardPosition + new Vector2(19, 12) + new Vector2(xs * 20, ys * 58).Rounded());
					};

					if(pos.cardNumber == 6)
					{
						dot(0, 0.05f);
						dot(1, 0.05f);
						dot(0, 0.50f);
						dot(1, 0.50f);
						dot(0, 0.95f);
						dot(1, 0.95f);
					}
					else if(pos.cardNumber == 7)
					{
						dot(0, 0);
						dot(1, 0);
						dot(0, 0.35f);
						dot(1, 0.35f);
						dot(0.5f, 0.67f);
						dot(0, 1);
						dot(1, 1);
					}
					else if(pos.cardNumber == 8)
					{
						dot(0, 0);
						dot(1, 0);
						dot(0, 0.33f);
						dot(1, 0.33f);
						dot(0, 0.67f);
						dot(1, 0.67f);
						dot(0, 1);
						dot(1, 1);
					}
					else if(pos.cardNumber == 9)
					{
						dot(0, 0);
						dot(1, 0);
						dot(0, 0.27f);
						dot(1, 0.27f);
						dot(0.5f, 0.5f);
						dot(0, 0.73f);
						dot(1, 0.73f);
						dot(0, 1);
						dot(1, 1);
					}
					else if(pos.cardNumber == 10)
					{
						dot(0, 0);
						dot(1, 0);
						dot(0.5f, 0.165f);
						dot(0, 0.360f);
						dot(1, 0.360f);
						dot(0, 0.64f);
						dot(1, 0.64f);
						dot(0.5f, 0.835f);
						dot(0, 1);
						dot(1, 1);
					}
				}
			}
			else if(!pos.itemAbove().HasValue() || faceUpAmount < 0f)
				Canvas.DrawTextureAt(Assets.Textures().solitaire.cardBack, cardPosition);
		}
		else
		{
			if(pos.kind == ItemKind.Stock && pos.itemAbove().HasValue() && state().Phase == GamePhase.GameInProgress)
				Canvas.DrawTextureAt(Assets.Textures().solitaire.sparkle, cardPosition);
				
			if(pos.kind == ItemKind.Column)
			{
				// The slot is drawn tinted. A column drawn without faces is a locked one, and it
				// also gets a sparkle.
				Canvas.DrawTexture(Assets.Textures().solitaire.cardSlot, Color.Gray(180), cardPosition);
				if(!handledownman)
					Canvas.DrawTextureAt(Assets.Textures().solitaire.sparkle, cardPosition);
			}
		}
		
		if(pos.kind == ItemKind.Card)
			cumulativeOffset += new Vector2(0f, faceUpAmount);
		
		if(pos.itemAbove().HasValue())
		{
			updateitem(dt, pos.itemAbove().Value(), handledownman, faceUpAmount, cumulativeOffset, peekingTop);
		}
	}
}

public sealed class SolitaireState
{
	/// <summary>
	/// Deal slides in flight. UpdateBoard removes each one once it lands.
	/// </summary>
	public HashSet<SolitaireAnimation> Animations = new HashSet<SolitaireAnimation>();
	public SolitaireItem Stock;
	public SolitaireItem[] Columns;
	public GamePhase Phase;
	public float dealTimer;
	public float completionTimer;
	public bool usedAssist;
	
	/// <summary>
	/// Builds a new deal of six empty columns, a stock, and 36 cards (four suits with values 6 to
	/// 14), shuffled into one stack on the stock.
	/// </summary>
	public SolitaireState()
	{
		//goals
		Columns = new SolitaireItem[6];
		for(int i = 0; i < Columns.Length; ++i)
		{
			Columns[i] = new SolitaireItem()
			{
				kind = ItemKind.Column,
			};
		}
		
		//deck
		Stock = new SolitaireItem()
		{
			kind = ItemKind.Stock,
		};
		
		//all cards
		List<SolitaireItem> allcards = new List<SolitaireItem>();
		for(int i = 0; i < 4; ++i)
			for(int j = 6; j <= 14; ++j)
				allcards.Add(new SolitaireItem()
				{
					kind = ItemKind.Card,
					suit = (Suit)i,
					cardNumber = j,
				});
		Utility.Shuffle(AppEnvironment.Random, allcards);
		// Each card is parented to the one before it and the first to the stock, so the shuffled
		// list becomes one stack whose last card is the stock's top.
		for(int i = 0; i < allcards.Count; ++i)
			allcards[i].SetParent(i == 0 ? Stock : allcards[i - 1]);
		
		Phase = GamePhase.GameInProgress;
	}
	
	public bool IsSolved()
	{
		// 36 cards in runs of nine fill exactly four columns, so four locked columns means every
		// card is placed.
		return Columns.Where(a => a.IsLocked).Count() == 4;
	}
}

/// <summary>
/// The deal phase moves to NoMoreCardsLeft when the stock empties, and that phase moves to
/// SuccessfulSolvingAnimation on a win. Only a new state starts GameInProgress again.
/// </summary>
public enum GamePhase
{
	GameInProgress,
	NoMoreCardsLeft,
	SuccessfulSolvingAnimation,
}

/// <summary>
/// A run the player holds: its first card, the item it was lifted from, where the cursor grabbed
/// it, and whether it was the column's loose card.
/// </summary>
public sealed class PendingMove
{
	public SolitaireItem movingItem;
	public SolitaireItem oldGround;
	public Vector2 pickupOffset;
	public bool wasPeeking;
}

/// <summary>
/// The solitaire wins, kept with the campaign progress, which saves each change.
/// </summary>
public sealed class SolitaireWinCount
{
	public int count()
	{
		return GameLogic.Instance.PuzzleState.SolitaireWins;
	}
	
	public void setCount(int count)
	{
		GameLogic.Instance.PuzzleState.SolitaireWins = count;
		GameLogic.Instance.PuzzleState.Save();
	}
}

/// <summary>
/// Whether the last win used the assist; a new deal clears it.
/// </summary>
public sealed class PegboardState
{
	bool slide;
	
	public void setSlide(bool slide)
	{
		this.slide = slide;
	}
	
	public void reset()
	{
		slide = false;
	}
}
