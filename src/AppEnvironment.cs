using System;
using System.IO;

/// <summary>
/// What the game knows of the machine it runs on: the platform, where its files go, its random
/// numbers and its text output.
/// </summary>
public static class AppEnvironment
{
	public static readonly Platform CurrentPlatform = OperatingSystem.IsWindows() ? Platform.Windows : OperatingSystem.IsMacOS() ? Platform.Mac : OperatingSystem.IsLinux() ? Platform.Linux : Platform.Unknown;

	/// <summary>
	/// Solutions, settings and progress are kept here.
	/// </summary>
	public static string DataDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.DoNotVerify), BuildFlags.AppName);

	/// <summary>
	/// The usage log's folder under DataDirectory, made when first asked for.
	/// </summary>
	public static string UsageLogDirectory => Directory.CreateDirectory(Path.Combine(DataDirectory, "UsageLog")).FullName;

	public static Random Random = new Random();

	public static TextWriter Output = Console.Out;

	public static readonly FileStore Storage = new FileStore();

	/// <summary>
	/// Set by a debug shortcut: every card is drawn unlocked and solved.
	/// </summary>
	public static bool RevealAllCards;
}

/// <summary>
/// Writes whole files, making their folder first.
/// </summary>
public sealed class FileStore
{
	public void Save(string path, string content)
	{
		write(path, System.Text.Encoding.UTF8.GetBytes(content));
	}

	/// <summary>
	/// Overwrites in place, so the file keeps its creation time, which orders the solutions.
	/// </summary>
	public void write(string path, byte[] data)
	{
		Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
		File.WriteAllBytes(path, data);
	}
}
