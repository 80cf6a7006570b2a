/*
 * Tests InputState against a window's key, button and text sets with no SDL running.
 * BeginInputFrame steps to the next frame. The tests cover pressed, held, down and released
 * timing, exact modifier matching, suspension, and the stack of input states.
 */
using System;
using Xunit;

public class InputStateTests
{
	[Fact]
	public void AKeyReadsPressedOnlyInItsFirstFrameAndReleasedOnlyInTheFrameAfter()
	{
		RenderTarget window = TestGame.WithoutSdl();
		window.HeldKeys.Add(Key.a);
		window.PressedKeys.Add(Key.a);
		// In the frame a key arrives it reads as both pressed and held. After one BeginInputFrame
		// only IsKeyDown stays true, for as long as the key is in HeldKeys.
		Assert.True(InputState.IsKeyPressed(Key.a));
		Assert.True(InputState.IsKeyHeld(Key.a));
		window.BeginInputFrame();
		Assert.False(InputState.IsKeyPressed(Key.a));
		Assert.False(InputState.IsKeyHeld(Key.a));
		Assert.True(InputState.IsKeyDown(Key.a));
		window.HeldKeys.Remove(Key.a);
		// Removing the key reads as released until the next frame begins.
		Assert.True(InputState.IsKeyReleased(Key.a));
		window.BeginInputFrame();
		Assert.False(InputState.IsKeyReleased(Key.a));
		window.HeldKeys.Add(Key.KP_ENTER);
		// ANY_ENTER matches keypad Enter, and a key added to HeldKeys since the last frame reads
		// as pressed.
		Assert.True(InputState.IsKeyPressed(Key.ANY_ENTER));
	}

	[Fact]
	public void ModifiersMustMatchExactly()
	{
		RenderTarget window = TestGame.WithoutSdl();
		window.HeldKeys.Add(Key.RCTRL);
		window.HeldKeys.Add(Key.n);
		// Right Ctrl counts as Control. With any modifier held, a plain query for n is false, and
		// adding Shift makes Control alone fail.
		Assert.True(InputState.IsKeyPressedWithModifiers(InputDevice.Control, Key.n));
		Assert.False(InputState.IsKeyPressed(Key.n));
		window.HeldKeys.Add(Key.LSHIFT);
		Assert.False(InputState.IsKeyPressedWithModifiers(InputDevice.Control, Key.n));
		Assert.True(InputState.IsKeyPressedWithModifiers(InputDevice.ControlShift, Key.n));
	}

	[Fact]
	public void SuspendedInputReadsAsNothing()
	{
		RenderTarget window = TestGame.WithoutSdl();
		window.HeldKeys.Add(Key.a);
		window.PressedButtons.Add(MouseButton.LeftButton);
		window.TextInputBuffer.Add('x');
		InputState.Suspend();
		Assert.False(InputState.IsKeyDown(Key.a));
		Assert.False(InputState.IsMouseButtonPressed(MouseButton.LeftButton));
		Assert.Empty(InputState.GetTextInput());
		// While suspended, the mouse reads (-1000, -1000) and text is empty. After Resume, the
		// buffered "x" is still there.
		Assert.Equal(new Vector2(-1000, -1000), InputState.GetMouseWorldPosition());
		InputState.Resume();
		Assert.True(InputState.IsKeyDown(Key.a));
		Assert.Equal("x", string.Concat(InputState.GetTextInput()));
	}

	[Fact]
	public void PushedFramesShareTheWindowAndPopBackToTheRoot()
	{
		RenderTarget window = TestGame.WithoutSdl();
		window.PressedButtons.Add(MouseButton.LeftButton);
		window.SetCursorPosition(new Vector2(96, 54));
		using (RenderFrame frame = InputState.PushState())
		{
			Assert.Same(window, frame.Window);
			// Y is flipped to grow upward: 54 from the top becomes 486, which puts the height at
			// 540.
			Assert.Equal(new Vector2(96, 486), InputState.GetMouseWorldPosition());
			frame.IgnoreMouseButtons = true;
			frame.IgnoreMousePosition = true;
			Assert.False(InputState.IsMouseButtonPressed(MouseButton.LeftButton));
			Assert.Equal(new Vector2(-1000, -1000), InputState.GetMouseWorldPosition());
			Assert.Throws<DebugAbortException>(() => InputState.Resume());
		}
		// Once the pushed frame is disposed, its ignore flags go with it and the root reads the
		// button again.
		Assert.True(InputState.IsMouseButtonPressed(MouseButton.LeftButton));
		window.BeginInputFrame();
		// A new input frame clears the pressed button.
		Assert.False(InputState.IsMouseButtonPressed(MouseButton.LeftButton));
		// The root state is already begun and cannot be popped, so both calls abort.
		Assert.Throws<DebugAbortException>(() => InputState.BeginState(window));
		Assert.Throws<DebugAbortException>(() => InputState.PopState());
	}
}
