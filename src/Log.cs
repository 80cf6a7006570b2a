/*
 * Sends diagnostic text both to the game's diagnostic memory and to AppEnvironment.Output, and
 * every public entry point except ClearConsole returns without effect unless FeatureFlag02 is set.
 * LogInfo, LogFormat and LogElapsed all end in LogColored, which formats the message and adds it
 * as an entry; LogValue, LogCollection and LogQuoted instead replace a named group of lines, with
 * Describe turning each value into text.
 */
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Reflection;
using System;

public static class Log
{
    public static void ClearConsole()
    {
        GameLogic.Instance.DiagnosticMemory().ClearAll();
    }

    public static void LogInfo(string key)
    {
        // Doubling braces makes string.Format in LogColored print the text as it is; for example,
        // "{a}" becomes "{{a}}" and prints as "{a}".
        LogColored(Color.White, key.Replace("{", "{{").Replace("}", "}}"), new object[0]);
    }

    public static void LogFormat(string key, object[] args)
    {
        LogColored(Color.White, key, args);
    }

    public static void LogColored(Color color, string key, object[] args)
    {
        if (!BuildFlags.FeatureFlag02) return;

        string message = string.Format(key, args);
        GameLogic.Instance.DiagnosticMemory().AddEntry(color, message);
        AppEnvironment.Output.Write(StringTable.Get(-320489768) + message);
    }

    public static void LogElapsed(Time start, string key)
    {
        // The elapsed time is passed to the format in seconds, after the key.
        Duration duration = Time.Now() - start;
        LogFormat(StringTable.Get(-320489757), new object[] { key, duration.ToSeconds() });
    }

    public static void LogValue(string key, object target)
    {
        LogCollection(key, new object[] { target });
    }

    /// <summary>
    /// Each element is described and the group named by key is replaced as a whole, not appended
    /// to.
    /// </summary>
    public static void LogCollection(string key, IEnumerable target)
    {
        if (!BuildFlags.FeatureFlag02) return;

        List<string> values = new List<string>();
        foreach (object current in target)
        {
            values.Add(Describe(current));
        }
        GameLogic.Instance.DiagnosticMemory().SetGroupLines(key, values);
        AppEnvironment.Output.Write(string.Format(StringTable.Get(-320489735), key, string.Join(StringTable.Get(-320510731), values)));
    }

    public static void LogQuoted(string key, string value)
    {
        if (!BuildFlags.FeatureFlag02) return;

        // Backslashes are doubled before the other replacements run, so only those already in the
        // value are escaped by this step.
        string escapedValue = value
            .Replace("\\", "\\\\")
            .Replace(StringTable.Get(-320510756), StringTable.Get(-320490231))
            .Replace(StringTable.Get(-320490224), StringTable.Get(-320490216))
            .Replace(StringTable.Get(-320490205), StringTable.Get(-320490197))
            .Replace(StringTable.Get(-320490190), StringTable.Get(-320490182))
            .Replace(StringTable.Get(-320489716), StringTable.Get(-320489723));

        string quotedValue = StringTable.Get(-320510756)
            + escapedValue
            + StringTable.Get(-320510756);

        // The quoted value is written through LogValue, and then the console's group for key is set
        // again to it alone.
        LogValue(key, quotedValue);
        List<string> message = new List<string>();
        message.Add(quotedValue);
        GameLogic.Instance.DiagnosticMemory().SetGroupLines(key, message);
    }

    /// <summary>
    /// Null gets a fixed text; an object with an instance property (public or not) of the looked-up
    /// name is described by that property; other enumerables, strings aside, become their type name
    /// around their recursively described elements; anything else uses ToString. The property check
    /// comes first, so an enumerable with that property is described by it.
    /// </summary>
    private static string Describe(object target)
    {
        if (target == null)
        {
            return StringTable.Get(-320490149);
        }

        IEnumerable enumerable = target as IEnumerable;
        PropertyInfo nameProperty = target.GetType().GetProperty(StringTable.Get(-320490163),
            BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);

        if (nameProperty != null)
        {
            return (string)nameProperty.GetValue(target);
        }
        else if (enumerable != null && !(target is string))
        {
            string enumerablePrefix = Utility.FormatTypeName(enumerable.GetType());
            string[] enumerableContents = enumerable.Cast<object>()
                .Select(i => Describe(i))
                .ToArray();
            return string.Format(StringTable.Get(-320490132), enumerablePrefix, string.Join(StringTable.Get(-320510731), enumerableContents));
        }
        else
        {
            return target.ToString();
        }
    }
}
