/*
 * Drives the solitaire screen frame by frame through its Update, setting the cursor, buttons and
 * keys on the window, and checks the solitaire state kept on GameLogic. Lay rebuilds the columns
 * from given card numbers so each rule can be tried on a known layout. Press and PressKey give one
 * frame of input, then clear it and start a new input frame, so the next call begins with nothing
 * held.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

public class SolitaireScreenTests
{
	/// <summary>
	/// The game started with its window at 960x540 pixels, so a world point (x, y) is the pixel
	/// (x, 540 - y), and the solitaire pushed on it.
	/// </summary>
	static SolitaireScreen Open()
	{
		TestGame.Start();
		GameLogic.Instance.Window.SetPixelSize(960, 540);
		// The pixel-to-world mapping is taken again after the resize, so cursor points map through
		// the 960x540 window.
		GameLogic.Instance.InputFrame.PixelToWorld = GameLogic.Instance.Window.PixelToWorld();
		SolitaireScreen screen = new SolitaireScreen();
		ScreenStack.Push(screen);
		return screen;
	}

	static SolitaireState State()
	{
		return GameLogic.Instance.solitaireState;
	}

	static void Step(SolitaireScreen screen)
	{
		Canvas.UseTarget(GameLogic.Instance.Window);
		// A quarter second per Step; four Steps deal one card.
		screen.Update(0.25f);
		Canvas.Flush();
	}

	/// <summary>
	/// One frame with the left button or a key going down, the cursor at a world point.
	/// </summary>
	static void Press(SolitaireScreen screen, Vector2 world, MouseButton button = MouseButton.LeftButton)
	{
		RenderTarget window = GameLogic.Instance.Window;
		// World y grows upward and pixel y downward: world (100, 400) is pixel (100, 140).
		window.SetCursorPosition(new Vector2(world.X, 540 - world.Y));
		window.PressedButtons.Add(button);
		Step(screen);
		window.PressedButtons.Clear();
		window.BeginInputFrame();
	}

	static void PressKey(SolitaireScreen screen, Key key)
	{
		GameLogic.Instance.Window.HeldKeys.Add(key);
		Step(screen);
		GameLogic.Instance.Window.HeldKeys.Clear();
		GameLogic.Instance.Window.BeginInputFrame();
	}

	/// <summary>
	/// Where a card is seen and can be grabbed: the strip the card above it leaves bare.
	/// </summary>
	static Vector2 Grip(SolitaireItem card)
	{
		return card.position + new Vector2(35, 88);
	}

	static int[] Numbers(SolitaireItem ground)
	{
		return ground.EnumerateStack().Select(card => card.cardNumber).ToArray();
	}

	/// <summary>
	/// Takes the dealt cards out of their stacks and lays the given numbers on the columns, bottom
	/// first; the rest go back on the stock. One frame then places the cards.
	/// </summary>
	static void Lay(SolitaireScreen screen, params int[][] columns)
	{
		SolitaireState state = State();
		// Gathers every card, columns first and then the stock, before any is detached.
		List<SolitaireItem> cards = state.Columns.Concat(new[] { state.Stock }).SelectMany(ground => ground.EnumerateStack()).ToList();
		foreach (SolitaireItem card in cards)
			card.SetParent(MaybeHelper.None);
		for (int i = 0; i < columns.Length; i++)
		{
			foreach (int number in columns[i])
			{
				// Numbers may repeat, as four copies of Run show; each match is removed so a card
				// is used once, and First throws when no copy is left.
				SolitaireItem card = cards.First(c => c.cardNumber == number);
				cards.Remove(card);
				card.SetParent(state.Columns[i].stackTop());
			}
		}
		foreach (SolitaireItem card in cards)
			card.SetParent(state.Stock.stackTop());
		// Sets the phase the deal ends in, then one Step places the cards.
		state.Phase = GamePhase.NoMoreCardsLeft;
		Step(screen);
	}

	/// <summary>
	/// Nine cards from 14 down to 6, the sequence that locks a column.
	/// </summary>
	static readonly int[] Run = { 14, 13, 12, 11, 10, 9, 8, 7, 6 };

	[Fact]
	public void TheDealPutsSixCardsOnEachColumnOneByOne()
	{
		SolitaireScreen screen = Open();
		// All 36 cards start in the stock; after four Steps only the first column holds a card,
		// and 40 more finish the deal with six distinct cards per column.
		Assert.Equal(36, State().Stock.EnumerateStack().Count());
		for (int i = 0; i < 4; i++)
			Step(screen);
		Assert.Equal(new[] { 1, 0, 0, 0, 0, 0 }, State().Columns.Select(column => column.EnumerateStack().Count()));
		for (int i = 0; i < 40; i++)
			Step(screen);
		Assert.Equal(GamePhase.NoMoreCardsLeft, State().Phase);
		Assert.Empty(State().Animations);
		Assert.Empty(State().Stock.EnumerateStack());
		Assert.All(State().Columns, column => Assert.Equal(6, column.EnumerateStack().Count()));
		Assert.Equal(36, State().Columns.SelectMany(column => column.EnumerateStack()).Distinct().Count());
	}

	[Fact]
	public void ARunDroppedOnAnotherCardGoesBackAndOnOneHigherJoinsThatColumn()
	{
		SolitaireScreen screen = Open();
		Lay(screen, new[] { 13, 8, 7 }, new[] { 9 }, new[] { 12 });
		// Stacks list bottom first, so element 1 is the 8 under the 7.
		SolitaireItem eight = State().Columns[0].EnumerateStack().ElementAt(1);
		Vector2 grip = Grip(eight);
		// Grabbing the 8 lifts the 7 with it and leaves 13; dropped on 12 the pair goes back, but
		// on 9, one higher than 8, it joins that column.
		Press(screen, grip);
		Assert.Equal(new[] { 13 }, Numbers(State().Columns[0]));
		Press(screen, Grip(State().Columns[2].stackTop()));
		Assert.Equal(new[] { 13, 8, 7 }, Numbers(State().Columns[0]));
		Assert.Equal(new[] { 12 }, Numbers(State().Columns[2]));

		Press(screen, Grip(eight));
		Press(screen, Grip(State().Columns[1].stackTop()));
		Assert.Equal(new[] { 13 }, Numbers(State().Columns[0]));
		Assert.Equal(new[] { 9, 8, 7 }, Numbers(State().Columns[1]));
		Assert.False(State().usedAssist);
	}

	[Fact]
	public void ALoneCardMayLieLooseOnAnyCardAndThatColumnTakesNothingMore()
	{
		SolitaireScreen screen = Open();
		Lay(screen, new[] { 13, 8 }, new[] { 12 }, new[] { 7 });
		// A lone 8 may lie on 12, which is not one higher; that marks the column as peeking and
		// sets usedAssist, and a 7 dropped there afterwards goes back.
		Press(screen, Grip(State().Columns[0].stackTop()));
		Press(screen, Grip(State().Columns[1].stackTop()));
		Assert.Equal(new[] { 12, 8 }, Numbers(State().Columns[1]));
		Assert.True(State().Columns[1].peekingTop);
		Assert.True(State().usedAssist);

		Press(screen, Grip(State().Columns[2].stackTop()));
		Press(screen, Grip(State().Columns[1].stackTop()));
		Assert.Equal(new[] { 7 }, Numbers(State().Columns[2]));
		Assert.Equal(new[] { 12, 8 }, Numbers(State().Columns[1]));
	}

	[Fact]
	public void OnlyAColumnHolding14DownTo6Locks()
	{
		SolitaireScreen screen = Open();
		// The second column holds the same cards with 6 and 7 swapped, so order matters; pressing
		// the locked column's top moves nothing.
		Lay(screen, Run, new[] { 14, 13, 12, 11, 10, 9, 8, 6, 7 });
		Assert.True(State().Columns[0].IsLocked);
		Assert.False(State().Columns[1].IsLocked);
		Press(screen, Grip(State().Columns[0].stackTop()));
		Assert.Equal(Run, Numbers(State().Columns[0]));
	}

	[Fact]
	public void FourLockedColumnsCountOneWinThatIsSaved()
	{
		SolitaireScreen screen = Open();
		// Four Runs use all 36 cards; the win is counted on the next Step and is found in
		// progress.json.
		Lay(screen, Run, Run, Run, Run);
		Assert.All(State().Columns.Take(4), column => Assert.True(column.IsLocked));
		Assert.Equal(GamePhase.SuccessfulSolvingAnimation, State().Phase);
		Step(screen);
		Assert.Equal(1, GameLogic.Instance.solitaireWins.count());
		Assert.Equal(1, CampaignProgress.Load(Path.Combine(AppEnvironment.DataDirectory, "progress.json")).SolitaireWins);
	}

	[Fact]
	public void EscapePutsAHeldCardBackBeforeItLeaves()
	{
		SolitaireScreen screen = Open();
		Lay(screen, new[] { 13, 8 });
		// The first Escape puts the held 8 back on 13 and keeps the screen; the second pops it,
		// leaving the stack empty.
		Press(screen, Grip(State().Columns[0].stackTop()));
		PressKey(screen, Key.ESCAPE);
		Assert.Equal(new[] { 13, 8 }, Numbers(State().Columns[0]));
		Assert.Same(screen, ScreenStack.CurrentScreen().Value());
		PressKey(screen, Key.ESCAPE);
		Assert.False(ScreenStack.CurrentScreen().HasValue());
	}

	[Fact]
	public void ACardGivenAsAChildLeavesItsOldStack()
	{
		SolitaireItem oldColumn = new SolitaireItem(), newColumn = new SolitaireItem(), card = new SolitaireItem();
		card.SetParent(oldColumn);
		// SetChild also unlinks the card from its old parent, so the old column has nothing above
		// it.
		newColumn.SetChild(card);
		Assert.False(oldColumn.itemAbove().HasValue());
		Assert.Same(newColumn, card.itemBelow().Value());
	}
}
