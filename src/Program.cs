using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// The program's entry: it starts the game, runs it until the window is closed and shuts it down.
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		// Content and data files are found relative to the program.
		Directory.SetCurrentDirectory(AppContext.BaseDirectory);
		GameLogic game = GameLogic.Start();
		ScreenStack.Push(new LevelSelectScreen());
		game.Run();
		game.Shutdown();
		return 0;
	}

	/// <summary>
	/// Maps the native library names the code imports to the system's libraries, before any of
	/// them is loaded.
	/// </summary>
	[ModuleInitializer]
	internal static void InstallNativeLibraryResolver()
	{
		NativeLibrary.SetDllImportResolver(typeof(Program).Assembly, ResolveNativeLibrary);
	}

	private static IntPtr ResolveNativeLibrary(string name, Assembly assembly, DllImportSearchPath? searchPath)
	{
		if (!OperatingSystem.IsLinux())
		{
			return IntPtr.Zero;
		}
		string file = name == SDL2.SDL.nativeLibName ? "libSDL2-2.0.so.0" : name == "libvorbisfile.dll" ? "libvorbisfile.so.3" : null;
		return file == null ? IntPtr.Zero : NativeLibrary.Load(file, assembly, searchPath);
	}
}
