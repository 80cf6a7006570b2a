/*
 * Appends tab-separated usage events to a local log file and periodically ships them through
 * GameLogic.Instance.LogUploader. Each Log method writes one entry through WriteLogEntry, which
 * prefixes a UTC time, the solved-count text and BuildVersion. FlushIfDue acts once 900 seconds
 * have passed since the last attempt. It compresses the current log into a randomly named OFFLINE_
 * file, deletes the log, and uploads every OFFLINE_ file not already in flight. A file is deleted
 * only after the server answers SUCCESS.
 */
using System;
using System.Collections.Generic;
using Ionic.Zlib;
using System.Text;
using System.IO;

public sealed class UsageLogger {
    /// <summary>
    /// Paths of OFFLINE_ files with an upload in flight; an entry is removed on either a response
    /// or a failure, so a file that isn't deleted is retried on a later pass.
    /// </summary>
    HashSet<string> pendingUploads = new HashSet<string>();
    static readonly float UploadInterval = 900f;
    /// <summary>
    /// Starts at time 0; each due check that passes resets it to now before uploading.
    /// </summary>
    Time lastUpload = new Time(0);
    string LogFilePath() {
        return Path.Combine(AppEnvironment.UsageLogDirectory, "beforeYouDie");
    }
    string UploadName() {
        return string.Format("log_{0}.dat.deflate", BuildFlags.ReleaseTag);
    }
    public void LogWindowChange(bool fullscreenOnStart, Index2 modeRes, Index2 modeDesktopRes) {
        WriteLogEntry(new string[] { "launchGame", fullscreenOnStart.ToString(), modeRes.X.ToString(), modeRes.Y.ToString(), modeDesktopRes.X.ToString(), modeDesktopRes.Y.ToString() });
    }
    public void LogLanguageChange(Language lang, string str) {
        WriteLogEntry(new string[] { "setLanguage", lang.ToString(), str });
    }
    public void LogSettingsChange(bool recordSolutions, bool debugShowDevMenu, bool featureAutoSkipDragTiles) {
        WriteLogEntry(new string[] { "applyLogicFlags", recordSolutions.ToString(), debugShowDevMenu.ToString(), featureAutoSkipDragTiles.ToString() });
    }
    public void LogPuzzleStart(PuzzleID puzzle) {
        WriteLogEntry(new string[] { "newPuzzle", ((int) puzzle).ToString() });
    }
    public void LogPuzzleProgress(PuzzleID puzzle, int w, int h, int numTiles) {
        WriteLogEntry(new string[] { "generatedPuzzle", ((int) puzzle).ToString(), w.ToString(), h.ToString(), numTiles.ToString() });
    }
    public void LogPuzzleComplete(PuzzleID id) {
        WriteLogEntry(new string[] { "deletePuzzle", ((int) id).ToString() });
    }
    public void LogSessionStart() {
        WriteLogEntry(new string[] { "deleteAllPuzzles" });
    }
    public void LogToggle(bool clickedYes) {
        WriteLogEntry(new string[] { "deleteAllPuzzles-Confirmation", clickedYes.ToString() });
    }
    public void WriteLogEntry(string[] parts) {
        // Opens, appends to and closes the file for every entry.
        using (StreamWriter fileStream = File.AppendText(LogFilePath())) {
            // Columns are separated by tab, pipe, tab, and the parts among themselves by tabs
            // alone; e.g. a LogPuzzleStart entry ends with newPuzzle, a tab and the puzzle id as
            // an int.
            string logEntry = string.Format("{0:HH:mm:ss.fff}\t|\t{1}\t|\t{2}\t|\t{3}", DateTime.UtcNow, GameLogic.Instance.PuzzleState.GetSolvedCountText(), BuildFlags.BuildVersion, string.Join("\t", parts));
            fileStream.WriteLine(logEntry);
        }
    }
    public void FlushIfDue() {
        if ((Time.Now() - lastUpload).ToSeconds() >= UploadInterval) {
            lastUpload = Time.Now();
            UploadPendingLogs();
        }
    }
    public void UploadPendingLogs() {
        if (!File.Exists(LogFilePath())) {
            return;
        }
        // Compressed with zlib under a 6-character random name, so each flush adds a new file
        // rather than overwriting an older one.
        File.WriteAllBytes(Path.Combine(AppEnvironment.UsageLogDirectory, "OFFLINE_" + Utility.RandomString(AppEnvironment.Random, 6) + ".bornToDie"), ZlibStream.CompressBuffer(File.ReadAllBytes(LogFilePath())));
        File.Delete(LogFilePath());
        // Also picks up OFFLINE_ files left by earlier runs or by uploads that did not succeed.
        foreach (var file in Directory.GetFiles(AppEnvironment.UsageLogDirectory, "OFFLINE_*")) {
            LogUploadHandler handler = new LogUploadHandler();
            handler.Owner = this;
            handler.FilePath = file;
            if (!pendingUploads.Contains(handler.FilePath)) {
                pendingUploads.Add(handler.FilePath);
                byte[] data = File.ReadAllBytes(handler.FilePath);
                GameLogic.Instance.LogUploader.Upload(UploadName(), data, new Action<byte[]>(handler.HandleUploadResponse), new Action(handler.HandleUploadFailure));
            }
        }
    }
    sealed class LogUploadHandler {
        public string FilePath;
        public UsageLogger Owner;
        internal void HandleUploadResponse(byte[] response) {
            // Any answer other than SUCCESS keeps the file for a later retry.
            if (Encoding.UTF8.GetString(response) == "SUCCESS") {
                File.Delete(FilePath);
            }
            Owner.pendingUploads.Remove(FilePath);
        }
        internal void HandleUploadFailure() {
            Owner.pendingUploads.Remove(FilePath);
        }
    }
}
