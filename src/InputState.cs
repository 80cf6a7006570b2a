using System.Collections.Generic;

public static class InputState
    {
        // The reference resolution the layout is designed for.
        public static readonly float ReferenceWidth = 960;
        public static readonly float ReferenceTop = 540;

        public static readonly float ReferenceBottom = 540;

        // Half the distance between the two reference heights.
        public static readonly float CenterOffset = (ReferenceBottom - ReferenceTop) / 2.0f;

        // Returned when input is suspended so callers always get a valid list.
        static readonly List<char> ZERO_INPUT_CHARS = new List<char>();



        // Gives you instant access to the current frame.
        static RenderFrame InputContext()
        {
            return GameLogic.Instance.InputFrame;
        }

        // True while input is suspended.
        static bool SuppressNonRootContextErrors()
        {
            return GameLogic.Instance.InputSuspended;
        }

        public static Vector2 GetViewportSize()
        {
            return InputContext().Window.WindowSize;
        }

        public static Bounds2 GetViewportBounds()
        {
            // The Y origin centres the real height on ReferenceBottom: with a height of 600, Y =
            // 0.5 * (540 - 600) = -30.
            return Bounds2.WithSize(0, 0.5f * (InputState.ReferenceBottom - InputContext().Window.WindowSize.Y), InputState.ReferenceWidth, InputContext().Window.WindowSize.Y);
        }

        public static Dictionary<int, ControllerState> GetEntityMap()
        {
            return GameLogic.Instance.Controllers;
        }

        public static Maybe<string> GetPendingMessage()
        {
            return GameLogic.Instance.PendingMessage;
        }



        // Creates the root frame for the given target. Fails if one already exists.
        public static void BeginState(RenderTarget n)
        {
            if(InputContext() != null)
            {
                // Starting a second root while a frame is active would orphan the existing frame
                // chain, so this aborts instead.
                throw new DebugAbortException(StringTable.dab(-320491182));
            }

            // A null parent marks this frame as the root; Resume checks for that.
            GameLogic.Instance.InputFrame = new RenderFrame(null, n);
        }

        // Re-enables input. Only valid on the root frame.
        public static void Resume()
        {
            // Fails when there is no frame or when a pushed frame is on top, so input can only be
            // re-enabled from the root.
            if(InputContext() == null || InputContext().Parent != null)
            {
                throw new DebugAbortException(StringTable.dab(-320491138));
            }

            GameLogic.Instance.InputSuspended = false;
        }

        // Disables input.
        public static void Suspend()
        {
            // Unlike Resume, this has no frame check and works at any depth.
            GameLogic.Instance.InputSuspended = true;
        }



        // Pushes a new frame that shares the current one's input data.
        public static RenderFrame PushState()
        {
            // The child gets the parent's Window, so both frames read the same key, mouse and text
            // sets.
            GameLogic.Instance.InputFrame = new RenderFrame(InputContext(), InputContext().Window);
            return InputContext();
        }

        // Returns to the parent frame.
        public static void PopState()
        {
            // The parent is assigned before the check, so popping the root leaves no current frame
            // and then aborts.
            GameLogic.Instance.InputFrame = InputContext().Parent;
            if(InputContext() == null)
            {
                throw new DebugAbortException(StringTable.dab(-320491102));
            }
        }



        // Returns the held modifier keys as flags.
        public static InputDevice GetModifiers()
        {
            // While suspended or when IgnoreKeys is set, no modifiers are reported, even if they are
            // physically held.
            if(SuppressNonRootContextErrors() || InputContext().IgnoreKeys)
            {
                return 0;
            }

            InputDevice btnFlags = 0;

            if(InternalCheckKey(Key.LSHIFT) || InternalCheckKey(Key.RSHIFT))
            {
                btnFlags |= InputDevice.Shift;
            }

            // On Mac the GUI keys count as Ctrl, so callers check InputDevice.Control on every
            // platform.
            if(AppEnvironment.CurrentPlatform == Platform.Mac)
            {
                if(InternalCheckKey(Key.LGUI) || InternalCheckKey(Key.RGUI))
                {
                    btnFlags |= InputDevice.Control;
                }
            }
            else
            {
                if(InternalCheckKey(Key.LCTRL) || InternalCheckKey(Key.RCTRL))
                {
                    btnFlags |= InputDevice.Control;
                }
            }

            if(InternalCheckKey(Key.LALT) || InternalCheckKey(Key.RALT))
            {
                btnFlags |= InputDevice.Alt;
            }

            return btnFlags;
        }

        // True while the key is down, regardless of modifiers.
        public static bool IsKeyDown(Key a)
        {
            return InternalCheckKeyDown(a);
        }

        // The key returns 1 when pressed, but then stays 0 until you release and repress the key.
        public static bool IsKeyPressed(Key a)
        {
            // Modifiers must equal zero exactly, so holding Shift makes this false for every key.
            return IsKeyPressedWithModifiers((InputDevice)0, a);
        }

        // The key returns 1 when pressed, but then stays 0 until you release and repress the key.
        public static bool IsKeyPressedWithModifiers(InputDevice buttonFlags, Key keyCode)
        {
            // The modifier match is exact, so a check for Ctrl alone fails while Ctrl+Shift is
            // held. True when the key is down (HeldKeys) and was not down last frame (ReleasedKeys).
            return (!SuppressNonRootContextErrors() && InputContext().IgnoreKeys == false && GetModifiers() == buttonFlags && !InternalCheckKeyUp(keyCode) && InternalCheckKeyDown(keyCode));
        }

        // Responds with 1 just once when released.
        public static bool IsKeyReleased(Key a)
        {
            return IsKeyReleasedWithModifiers((InputDevice)0, a);
        }
        
        // Responds with 1 just once when released.
        public static bool IsKeyReleasedWithModifiers(InputDevice buttonFlags, Key keyCode)
        {
            // Returns true when the key was down last frame (ReleasedKeys) and is not down now
            // (HeldKeys), with the same exact-modifier rule.
            return (!SuppressNonRootContextErrors() && InputContext().IgnoreKeys == false && GetModifiers() == buttonFlags && InternalCheckKeyUp(keyCode) && !InternalCheckKeyDown(keyCode));
        }

        // Responds with 1 until released.
        public static bool IsKeyHeld(Key a)
        {
            return IsKeyHeldWithModifiers((InputDevice)0, a);
        }
        
        // Responds with 1 until released.
        public static bool IsKeyHeldWithModifiers(InputDevice buttonFlags, Key keyCode)
        {
            // Reads PressedKeys, this frame's key-down events with the keyboard's repeats, rather than
            // HeldKeys, and never treats ANY_ENTER as either enter key.
            return (!SuppressNonRootContextErrors() && InputContext().IgnoreKeys == false && GetModifiers() == buttonFlags && InputContext().Window.PressedKeys.Contains(keyCode));
        }



        // ANY_ENTER matches either enter key.
        static bool InternalCheckKeyDown(Key a)
        {
            if(SuppressNonRootContextErrors() || InputContext().IgnoreKeys)
            {
                return false;
            }

            if(a == Key.ANY_ENTER)
            {
                return InternalCheckKey(Key.RETURN) || InternalCheckKey(Key.KP_ENTER);
            }
            return InternalCheckKey(a);
        }

        static bool InternalCheckKeyUp(Key a)
        {
            if(SuppressNonRootContextErrors() || InputContext().IgnoreKeys)
            {
                return false;
            }

            if(a == Key.ANY_ENTER)
            {
                return InternalCheckKeyReleased(Key.RETURN) || InternalCheckKeyReleased(Key.KP_ENTER);
            }
            return InternalCheckKeyReleased(a);
        }

        static bool InternalCheckKey(Key a)
        {
            // Goes straight to the set and does not check suspension or IgnoreKeys; callers do those
            // checks first.
            return InputContext().Window.HeldKeys.Contains(a);
        }

        static bool InternalCheckKeyReleased(Key a)
        {
            return InputContext().Window.ReleasedKeys.Contains(a);
        }

        // Text Input
        public static List<char> GetTextInput()
        {
            if(SuppressNonRootContextErrors() || InputContext().IgnoreKeys)
            {
                // This list is shared by every caller, so adding to it would add text to all later
                // empty results.
                return ZERO_INPUT_CHARS;
            }
            return InputContext().Window.TextInputBuffer;
        }



        // The current mouse position, transformed into world space.
        public static Vector2 GetMouseWorldPosition()
        {
            if(SuppressNonRootContextErrors() || InputContext().IgnoreMousePosition)
            {
                // Position and delta are turned off by IgnoreMousePosition; the wheel uses IgnoreWheel, and buttons and
                // the pointer use IgnoreMouseButtons.
                return new Vector2(-1000, -1000);
            }

            // Converts the raw position in CursorPosition to world space through PixelToWorld and keeps only X
            // and Y.
            return InputContext().PixelToWorld.Transform(InputContext().Window.CursorPosition.ToVector3()).XY;
        }

        // The last drag motion.
        public static Vector2 GetMouseDelta()
        {
            if(SuppressNonRootContextErrors() || InputContext().IgnoreMousePosition)
            {
                return Vector2.Zero;
            }

            return InputContext().Window.MouseDelta;
        }

        // The mouse wheel scroll.
        public static int GetMouseWheel()
        {
            if(SuppressNonRootContextErrors() || InputContext().IgnoreWheel)
            {
                return 0;
            }

            return InputContext().Window.WheelDelta;
        }

        // Mouse button down.
        public static bool IsMouseButtonHeld(MouseButton button)
        {
            if(SuppressNonRootContextErrors() || InputContext().IgnoreMouseButtons)
            {
                return false;
            }

            return InputContext().Window.PressedButtons.Contains(button);
        }

        // The first frame the button is down (as opposed to while the button is down).
        public static bool IsMouseButtonPressed(MouseButton button)
        {
            if(SuppressNonRootContextErrors() || InputContext().IgnoreMouseButtons)
            {
                return false;
            }
            // Down now (PressedButtons) and not last frame (ReleasedButtons) gives true; being held
            // across both sets gives false.
            return InputContext().Window.PressedButtons.Contains(button) && !InputContext().Window.ReleasedButtons.Contains(button);
        }

        // The first frame the button is up again.
        public static bool IsMouseButtonReleased(MouseButton button)
        {
            if(SuppressNonRootContextErrors() || InputContext().IgnoreMouseButtons)
            {
                return false;
            }

            // This is the reverse of IsMouseButtonPressed: the button is in ReleasedButtons but no
            // longer in PressedButtons.
            return !InputContext().Window.PressedButtons.Contains(button) && InputContext().Window.ReleasedButtons.Contains(button);
        }

        public static bool IsPointerActive()
        {
            if(SuppressNonRootContextErrors() || InputContext().IgnoreMouseButtons)
            {
                return false;
            }
            return InputContext().Window.DoubleClicked;
        }
    }
