using System;
using System.Collections;
using System.Collections.Generic;
using SDL2;

/// <summary>A hardware device that accepts user input for playing games.</summary>
public struct GameController : IEquatable<GameController>
{
  /// <summary>The minimum value an axis can have.</summary>
  public const int AxisMinValue = short.MinValue;
  /// <summary>The maximum value an axis can have.</summary>
  public const int AxisMaxValue = short.MaxValue;

  /// <summary>
  /// The joystick instance of this controller.
  /// </summary>
  public readonly int JoystickInstance;

  /// <summary>
  /// Instantiates a new <see cref="GameController"/> instance with the specified joystick instance.
  /// </summary>
  /// <param name="joystickInstance">The joystick instance.</param>
  public GameController(int joystickInstance)
  {
    JoystickInstance = joystickInstance;
  }

  /// <summary>
  /// Evaluates all currently connected controllers.
  /// </summary>
  /// <returns>The enumerable of connected controllers.</returns>
  public static IEnumerable<GameController> GetAllConnectedControllers()
  {
    // Enumeration is deferred, so the input state's map is read when the caller iterates, not when
    // this method is called.
    foreach (var controllerState in InputState.GetEntityMap().Values)
      yield return new GameController(controllerState.Instance);
  }

  /// <summary>
  /// Gets a value indicating whether this instance is connected.
  /// </summary>
  public bool IsConnected => InputState.GetEntityMap().ContainsKey(JoystickInstance);

  /// <summary>
  /// A disconnected controller reads ControllerState.Empty instead of throwing. Each access repeats
  /// the lookup.
  /// </summary>
  private ControllerState State => DictionaryLookup.TryGetValue(InputState.GetEntityMap(), JoystickInstance).ValueOrDefault(ControllerState.Empty);

  /// <summary>
  /// Evaluates the name of this controller or an empty string if none was returned.
  /// </summary>
  /// <returns>The name.</returns>
  public string GetName()
  {
    if (State.Controller != IntPtr.Zero)
      return SDL.SDL_GameControllerName(State.Controller);
    // This is reached whenever the state has no native handle, which includes a disconnected
    // controller.
    return Fallbacks.ThrowOrDefault("No controller state", string.Empty);
  }

  /// <summary>
  /// Gets a value indicating whether the specified button is currently pressed.
  /// </summary>
  /// <param name="button">The button.</param>
  public bool GetButton(ControllerButton button)
  {
    // The enum value is used directly as the array index.
    return State.CurrentButtons[(int)button];
  }

  /// <summary>
  /// Gets a value indicating whether the specified button was pressed since the last update.
  /// </summary>
  /// <param name="button">The button.</param>
  public bool GetButtonDown(ControllerButton button)
  {
    // This is true only for the one update in which the button goes from released to pressed.
    // Holding the button returns false afterwards.
    return State.CurrentButtons[(int)button] && !State.LastButtons[(int)button];
  }

  /// <summary>
  /// Gets a value indicating whether the specified button was released since the last update.
  /// </summary>
  /// <param name="button">The button.</param>
  public bool GetButtonUp(ControllerButton button)
  {
    return !State.CurrentButtons[(int)button] && State.LastButtons[(int)button];
  }

  /// <summary>
  /// Gets the value of the specified axis.
  /// </summary>
  /// <param name="axis">The axis.</param>
  public int GetAxisRaw(ControllerAxis axis)
  {
    // SDL2 reports axes as signed 16-bit values, from AxisMinValue to AxisMaxValue, that is -32768
    // to 32767.
    return State.Axises[(int)axis];
  }

  bool IEquatable<GameController>.Equals(GameController other)
  {
    // Only the joystick instance is compared.
    return JoystickInstance == other.JoystickInstance;
  }
}
