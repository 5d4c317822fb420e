/*
 * Every write takes one lock on the target list, formats the text once and hands each target its
 * own MessageContainer. A separate lock guards the named stopwatches that ChronologyStart starts
 * and ChronologyStop ends with a timing line.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using LogSystem;

/// <summary>
/// The game's log: each message goes, as a MessageContainer, to every LogTarget added. With no
/// target added, messages are dropped.
/// </summary>
public static class Log
{
    public enum LogCategory
    {
        Info = 0,
        Online = 1,
        Temp = 2,
        Chronology = 3,
        Exception = 5,
        Warning = 6,
        Error = 7
    }

    private static readonly List<LogTarget> targets_ = new List<LogTarget>();
    private static readonly Dictionary<string, Stopwatch> chronology_ = new Dictionary<string, Stopwatch>();

    public static void AddTarget(LogTarget target)
    {
        lock (targets_)
        {
            targets_.Add(target);
        }
    }

    public static void ClearTargets()
    {
        lock (targets_)
        {
            foreach (var target in targets_)
            {
                // Targets are disposed as they are removed, so a target should not be reused after
                // ClearTargets.
                target.Dispose();
            }
            targets_.Clear();
        }
    }

    public static void Info(string format, params object[] args)
    {
        Write(LogCategory.Info, format, args);
    }

    public static void Warning(string format, params object[] args)
    {
        Write(LogCategory.Warning, format, args);
    }

    public static void Error(string format, params object[] args)
    {
        Write(LogCategory.Error, format, args);
    }

    public static void Online(string message)
    {
        // Passes no arguments, so the message is written as given and any braces in it are not
        // treated as format items.
        Write(LogCategory.Online, message, null);
    }

    public static void Temp(string message)
    {
        Write(LogCategory.Temp, message, null);
    }

    public static void Exception(Exception exception)
    {
        // Logged under Error, with the exception's full ToString text.
        Write(LogCategory.Error, exception.ToString(), null);
    }

    public static void ChronologyStart(string name)
    {
        lock (chronology_)
        {
            // Starting a name that is already running replaces its stopwatch, so its timing
            // restarts.
            chronology_[name] = Stopwatch.StartNew();
        }
    }

    public static void ChronologyStop(string name)
    {
        Stopwatch watch;
        lock (chronology_)
        {
            // An unknown or already stopped name writes nothing. Example: ChronologyStart("load")
            // then ChronologyStop("load") after 120 ms writes "load: 120 ms".
            if (!chronology_.Remove(name, out watch))
            {
                return;
            }
        }
        Write(LogCategory.Chronology, "{0}: {1} ms", new object[] { name, watch.ElapsedMilliseconds });
    }

    private static void Write(LogCategory category, string format, object[] args)
    {
        lock (targets_)
        {
            if (targets_.Count == 0)
            {
                return;
            }
            // With no arguments the format is the text itself: Info("{0} hp", 5) gives "5 hp",
            // while Info("{0} hp") stays "{0} hp".
            var text = args == null || args.Length == 0 ? format : string.Format(format, args);
            for (var i = 0; i < targets_.Count; i++)
            {
                targets_[i].AddMessage(MessageContainer.Get((int) category, text));
            }
        }
    }
}
