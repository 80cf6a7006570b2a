/*
 * Runs a separate developer log window that shows timestamped entries newest first and, stacked
 * from the bottom up, named groups of labelled lines. AddEntry and SetGroupLines take the sync
 * lock, as does DrawOverlay while it reads both lists. PrepareFrame must run first: it opens the
 * window once and sets active, without which DrawOverlay does nothing. Closing the window hides it
 * and clears active until PrepareFrame runs again.
 */
using System.Collections.Generic;
using System;
using System.Linq;

public sealed class DebugOverlay {
    bool active = false;
    RenderTarget target;
    List<ConsoleEntry> entries = new List<ConsoleEntry>();
    List<ConsoleGroup> groups = new List<ConsoleGroup>();
    System.Object sync = new object();
    public void PrepareFrame() {
        if (target == null) {
            // Opened only on the first call; later calls reuse the same window.
            target = GameLogic.Instance.OpenWindow("DeveloperLog", 1200, 1000, 0);
        }
        target.Show();
        active = true;
    }
    public void ClearAll() {
        groups.Clear();
        entries.Clear();
    }
    public void AddEntry(Color clr, string str) {
        lock (sync) {
            entries.Add(new ConsoleEntry { Text = str, TextColor = clr, AddedAt = DateTime.Now });
            // Keeps only the newest 150 entries; e.g. at 151 entries the oldest one is dropped.
            if (entries.Count > 150) {
                entries.RemoveRange(0, entries.Count - 150);
            }
        }
    }
    public void SetGroupLines(string prefix, List<string> newLines) {
        string prefix1 = prefix;
        lock (sync) {
            // Groups are matched by prefix: a known prefix has its lines replaced, a new one is
            // appended, so draw order follows first appearance.
            ConsoleGroup line = this.groups.FirstOrDefault((ConsoleGroup d) => {
                return d.Prefix == prefix1;
            });
            if (line == null) {
                line = new ConsoleGroup();
                line.Prefix = prefix1;
                groups.Add(line);
            }
            line.Lines = newLines;
        }
    }
    public void DrawOverlay() {
        if (!active) {
            return;
        }
        using (RenderFrame textureCanvas = InputState.PushState()) {
            textureCanvas.Window = target;
            // The frame is still drawn after a close request; clearing active only stops later
            // frames.
            if (target.CloseRequested) {
                target.Hide();
                active = false;
            }
            lock (sync) {
                using (Canvas.SaveState()) {
                    Canvas.UseTarget(target);
                    Canvas.QueueClear(Color.Black);
                    Vector2 pos = new Vector2(10, 18);
                    // Walks backwards so the newest entry is at the top, 13 units per row.
                    for (int i = entries.Count - 1; i >= 0; i--) {
                        ConsoleEntry line = entries[i];
                        Canvas.CreateTextOptionsAt(line.AddedAt.ToString("HH:mm:ss.fff"), pos, Assets.Fonts().consoleText, Palette2.ConsoleTimeColor).Draw();
                        Canvas.CreateTextOptionsAt(line.Text, pos + new Vector2(72, 0), Assets.Fonts().consoleText, line.TextColor).Draw();
                        pos.Y += 13;
                    }
                    Canvas.CreateTextOptionsAt("alt+click to clear", target.GetSize() - new Vector2(160, 12), Assets.Fonts().consoleText, Color.LightGray).Draw();
                    // Ctrl+Shift+L clears both the entries and the groups.
                    if (InputState.IsKeyPressedWithModifiers(InputDevice.ControlShift, Key.l)) {
                        ClearAll();
                    }
                    Color bgColor = Color.FromHex(0x153147);
                    Color prefixBgColor = Color.FromHex(0x222222);
                    // Groups stack from 28 below the window's top edge value; each line moves pos
                    // by its prefix label's height plus 4.
                    pos = new Vector2(12, target.GetSize().Y - 28);
                    foreach (var blob in groups) {
                        Bounds2 prefixBounds = DrawLabel(blob.Prefix, bgColor, pos);
                        foreach (var aNewLine in blob.Lines) {
                            DrawLabel(aNewLine, prefixBgColor, pos + new Vector2(prefixBounds.Width + 4, 0));
                            pos.Y -= prefixBounds.Height + 4;
                        }
                    }
                }
                Canvas.Flush();
                Presenter.PresentSurface(target);
                return;
            }
        }
    }
    /// <summary>
    /// Fills the text's measured bounds padded by 6 and 4, draws the text at pos shifted 16 on y,
    /// and returns the padded bounds so callers can place the next label.
    /// </summary>
    static Bounds2 DrawLabel(string str, Color prefixBgColor, Vector2 pos) {
        TextDrawingOptions td = Canvas.CreateTextOptionsAt(str, pos, Assets.Fonts().consoleLabel, Color.White);
        Bounds2 prefixBounds = td.Measure().Expanded(6, 4);
        Canvas.FillBounds(prefixBgColor, prefixBounds);
        td.WithPosition(pos + new Vector2(0, 16)).Draw();
        return prefixBounds;
    }
}

/// <summary>
/// One console line: its text, when it was added and its colour.
/// </summary>
public sealed class ConsoleEntry {
    public string Text;
    public DateTime AddedAt;
    public Color TextColor;
}

/// <summary>
/// A named group of console lines, replaced as a whole.
/// </summary>
public sealed class ConsoleGroup {
    public string Prefix;
    public List<string> Lines;
}
