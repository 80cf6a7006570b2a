using System.Collections.Generic;

/// <summary>
/// The game's screens, bottom first. The topmost fullscreen screen and every screen above it are
/// updated each frame; only the top one gets input. Each change is recorded in the context's
/// Timer as a TransitionClock value.
/// </summary>
public static class ScreenStack
{
	private static ScreenContext Context()
	{
		return GameLogic.Instance.Screens;
	}

	public static void Push(IScreen screen)
	{
		ListStack<IScreen> screens = Context().Screens;
		Screen entry = new Screen(screen, screens.Count());
		Context().Timer = TransitionClock.CreatePrePush(entry, screen, Previous());
		screens.Push(screen);
		screen.OnActivate(true);
		Context().Timer = TransitionClock.CreatePush(entry);
	}

	/// <summary>
	/// Removes the top screen; the one below it, if any, is activated again.
	/// </summary>
	public static void Pop()
	{
		ListStack<IScreen> screens = Context().Screens;
		Screen entry = new Screen(screens.Top().Value(), screens.Count() - 1);
		screens.Pop();
		Maybe<Screen> previous = Previous();
		Context().Timer = TransitionClock.CreatePop(1, entry, previous);
		foreach (Screen below in previous)
		{
			below.Instance.OnActivate(false);
			Context().Timer = TransitionClock.CreatePostPop(below);
		}
	}

	public static Maybe<IScreen> CurrentScreen()
	{
		return Context().Screens.Top();
	}

	private static Maybe<Screen> Previous()
	{
		ListStack<IScreen> screens = Context().Screens;
		return screens.Top().Map(top => new Screen(top, screens.Count() - 1));
	}

	/// <summary>
	/// Updates the topmost fullscreen screen and those above it, bottom first. The screens below
	/// the top one run in an input frame with all input turned off.
	/// </summary>
	public static void Update(float timeDelta)
	{
		List<IScreen> screens = Context().Screens.ToList();
		int first = screens.Count - 1;
		while (first > 0 && !screens[first].IsFullscreen)
		{
			first--;
		}
		for (int i = System.Math.Max(first, 0); i < screens.Count; i++)
		{
			if (i == screens.Count - 1)
			{
				screens[i].Update(timeDelta);
				continue;
			}
			using (RenderFrame frame = InputState.PushState())
			{
				frame.IgnoreKeys = frame.IgnoreMouseButtons = frame.IgnoreWheel = frame.IgnoreMousePosition = true;
				screens[i].Update(timeDelta);
			}
		}
	}
}

/// <summary>
/// One place on the screen stack: the screen and how many screens lie below it.
/// </summary>
public sealed class Screen
{
	public readonly IScreen Instance;

	public readonly int Depth;

	public Screen(IScreen instance, int depth)
	{
		Instance = instance;
		Depth = depth;
	}

	public override string ToString()
	{
		return Instance.GetType().Name + "@" + Depth;
	}
}

/// <summary>
/// A stack kept in a list, bottom first.
/// </summary>
public sealed class ListStack<T>
{
	private readonly List<T> items = new List<T>();

	public int Count()
	{
		return items.Count;
	}

	public void Push(T item)
	{
		items.Add(item);
	}

	public void Pop()
	{
		items.RemoveAt(items.Count - 1);
	}

	public Maybe<T> Top()
	{
		return items.Count == 0 ? MaybeHelper.None : (Maybe<T>)items[items.Count - 1];
	}

	public List<T> ToList()
	{
		return new List<T>(items);
	}
}

/// <summary>
/// The payload of a TransitionClock that records no change.
/// </summary>
public struct NonePayload
{
}
