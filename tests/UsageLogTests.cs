/*
 * Tests the usage log of a started game: the lines written at launch and on events, and the upload
 * of OFFLINE_ files, each made by a frame or by UploadPendingLogs from the active log. One test
 * sends them to a local server process that stores what it receives; the other first fails with no
 * address and then meets a listener that answers BUSY. The private pendingUploads set of files in
 * flight is read by reflection, and frames are run until its replies are handled.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using Ionic.Zlib;
using Xunit;

public class UsageLogTests
{
	static string LogPath() => Path.Combine(AppEnvironment.UsageLogDirectory, "beforeYouDie");

	static string[] OfflineFiles() => Directory.GetFiles(AppEnvironment.UsageLogDirectory, "OFFLINE_*");

	static HashSet<string> InFlight(GameLogic game) => (HashSet<string>)typeof(UsageLogger).GetField("pendingUploads", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(game.UsageLog);

	static int FreePort()
	{
		// Port 0 lets the system choose a free port, and the listener is stopped so the server can
		// bind it.
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		return port;
	}

	/// <summary>
	/// Runs frames until the condition holds, for at most ten seconds.
	/// </summary>
	static void FramesUntil(GameLogic game, Func<bool> condition)
	{
		Stopwatch watch = Stopwatch.StartNew();
		// The condition is checked before each frame, and the final assert fails if ten seconds
		// pass first.
		while (!condition() && watch.Elapsed.TotalSeconds < 10)
		{
			game.Frame();
			Thread.Sleep(10);
		}
		Assert.True(condition());
	}

	[Fact]
	public void TheStartLogsTheLaunchAndEventsAppendLines()
	{
		GameLogic game = TestGame.Start();
		try
		{
			game.UsageLog.LogPuzzleStart(PuzzleID.Cyanamide);
			string[] lines = File.ReadAllLines(LogPath());
			// Each line begins with a time to the millisecond, the solved count text and "levels",
			// separated by a tab, a pipe and a tab.
			string prefix = @"^\d\d:\d\d:\d\d\.\d{3}\t\|\t" + game.PuzzleState.GetSolvedCountText() + @"\t\|\tlevels\t\|\t";
			Assert.Equal(4, lines.Length);
			Assert.Matches(prefix + @"launchGame\t(True|False)\t\d+\t\d+\t\d+\t\d+$", lines[0]);
			Assert.Matches(prefix + "setLanguage\tEnglish\tx-none$", lines[1]);
			Assert.Matches(prefix + "applyLogicFlags\tTrue\tFalse\tFalse$", lines[2]);
			// Start writes the first three lines, and the puzzle start adds a fourth with the
			// puzzle logged as 7.
			Assert.Matches(prefix + "newPuzzle\t7$", lines[3]);
		}
		finally
		{
			game.Shutdown();
		}
	}

	[Fact]
	public void TheStandInStoresEachUploadOnceAndTheFileGoesOnSuccess()
	{
		GameLogic game = TestGame.Start();
		string stored = Path.Combine(AppEnvironment.DataDirectory, "stored");
		int port = FreePort();
		Process server = Process.Start(new ProcessStartInfo("dotnet", $"\"{Path.Combine(AppContext.BaseDirectory, "UploadServer.dll")}\" {port} \"{stored}\"") { RedirectStandardOutput = true });
		try
		{
			// Uploading waits until the server reports that it is listening.
			Assert.StartsWith("Listening", server.StandardOutput.ReadLine());
			game.Settings.UploadAddress.SetAndSave("http://127.0.0.1:" + port + "/");
			string launch = File.ReadAllText(LogPath());
			game.Frame();
			Assert.False(File.Exists(LogPath()));
			// One frame turns the active log into one OFFLINE_ file and starts its upload.
			Assert.Single(OfflineFiles());
			// The first file is still in flight until a frame runs its reply, so only the new one goes.
			game.UsageLog.LogPuzzleComplete(PuzzleID.Ethanol);
			string second = File.ReadAllText(LogPath());
			game.UsageLog.UploadPendingLogs();
			Assert.Equal(2, OfflineFiles().Length);
			// A file is deleted only after its upload succeeds, so this waits for both to go.
			FramesUntil(game, () => OfflineFiles().Length == 0);
			string[] received = Directory.GetFiles(stored);
			Assert.All(received, file => Assert.EndsWith("_log_bornToDie.dat.deflate", file));
			// The server stores each upload compressed with zlib; once decompressed, the stored
			// contents match the two logs in any order.
			Assert.Equal(new[] { launch, second }.OrderBy(s => s), received.Select(file => Encoding.UTF8.GetString(ZlibStream.UncompressBuffer(File.ReadAllBytes(file)))).OrderBy(s => s));
		}
		finally
		{
			server.Kill();
			game.Shutdown();
		}
	}

	[Fact]
	public void AFailureOrAnotherReplyKeepsTheFileForTheNextRound()
	{
		GameLogic game = TestGame.Start();
		try
		{
			// No address is set, so the upload fails.
			game.Frame();
			string failed = Assert.Single(OfflineFiles());
			// After the failed attempt is handled, nothing is in flight and the file is still
			// there.
			FramesUntil(game, () => InFlight(game).Count == 0);
			Assert.True(File.Exists(failed));

			int port = FreePort();
			HttpListener listener = new HttpListener();
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			listener.Start();
			Thread answering = new Thread(() =>
			{
				// The listener answers exactly two requests, each with the body BUSY.
				for (int i = 0; i < 2; i++)
				{
					HttpListenerContext context = listener.GetContext();
					context.Response.OutputStream.Write(Encoding.UTF8.GetBytes("BUSY"));
					context.Response.Close();
				}
			});
			answering.Start();
			game.Settings.UploadAddress.SetAndSave("http://127.0.0.1:" + port + "/");
			game.UsageLog.LogPuzzleStart(PuzzleID.Ethanol);
			game.UsageLog.UploadPendingLogs();
			// Both the file that failed and the new one are sent, two uploads in flight.
			Assert.Equal(2, InFlight(game).Count);
			FramesUntil(game, () => InFlight(game).Count == 0);
			Assert.True(answering.Join(10000));
			Assert.Equal(2, OfflineFiles().Length);
			// A BUSY reply keeps both files, the one that failed before among them.
			Assert.Contains(failed, OfflineFiles());
			listener.Stop();
		}
		finally
		{
			game.Shutdown();
		}
	}
}
