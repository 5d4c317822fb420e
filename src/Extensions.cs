/*
 * Extension helpers that call delegates without letting exceptions escape. Each SafeInvoke skips a
 * null delegate, calls it inside try/catch, and turns any thrown exception into an Exc.Report with
 * id 3004 and the delegate as context. There is also a per-subscriber invoker that times each call
 * with one shared AverageDurationAccount, a shortcut onto ButtonSet.Up, and a dictionary filter
 * that removes matching entries.
 */
using SolleTo.Utils;
using System;
using UnityEngine;

public static class Extensions
{
    private static AverageDurationAccount account_;

    /// <summary>
    /// For a multicast delegate the whole invocation list runs inside one try, so a subscriber that
    /// throws stops the ones after it.
    /// </summary>
    public static void SafeInvoke(this Action target)
    {
        if (target == null)
        {
            return;
        }

        try
        {
            target();
        }
        catch (Exception exc)
        {
            // This title has the exception text appended, as in the EventHandler overload but not
            // the generic Action ones, and exc is also passed so a report without subscribers
            // still logs it.
            Exc.Report(3004, "SafeInvoke " + exc, target, exc: exc);
        }
    }

    public static void SafeInvoke<T0>(
        this Action<T0> target,
        T0 param0)
    {
        if (target == null)
        {
            return;
        }

        try
        {
            target(param0);
        }
        catch (Exception exc)
        {
            Exc.Report(3004, "SafeInvoke<T0>", target, exc: exc);
        }
    }

    public static void SafeInvoke<T0, T1>(
        this Action<T0, T1> target,
        T0 param0,
        T1 param1)
    {
        if (target == null)
        {
            return;
        }

        try
        {
            target(param0, param1);
        }
        catch (Exception exc)
        {
            Exc.Report(3004, "SafeInvoke<T0, T1>", target, exc: exc);
        }
    }

    public static void SafeInvoke<T0, T1, T2>(
        this Action<T0, T1, T2> target,
        T0 param0,
        T1 param1,
        T2 param2)
    {
        if (target == null)
        {
            return;
        }

        try
        {
            target(param0, param1, param2);
        }
        catch (Exception exc)
        {
            Exc.Report(3004, "SafeInvoke<T0, T1, T2>", target, exc: exc);
        }
    }

    public static void SafeInvoke<T0, T1, T2, T3>(
        this Action<T0, T1, T2, T3> target,
        T0 param0,
        T1 param1,
        T2 param2,
        T3 param3)
    {
        if (target == null)
        {
            return;
        }

        try
        {
            target(param0, param1, param2, param3);
        }
        catch (Exception exc)
        {
            Exc.Report(3004, "SafeInvoke<T0, T1, T2, T3>", target, exc: exc);
        }
    }

    public static void SafeInvoke<T>(this EventHandler<T> target, object obj, T args)
        where T : EventArgs
    {
        if (target == null)
        {
            return;
        }

        try
        {
            target(obj, args);
        }
        catch (Exception exc)
        {
            Exc.Report(3004, "SafeInvoke<T> with sender" + exc, target, exc: exc);
        }
    }

    /// <summary>
    /// Calls each subscriber separately, so one that throws is reported and the rest still run.
    /// Target must be non-null. The args go through DynamicInvoke, so their count and types must
    /// match the delegate's signature. A subscriber's own exception arrives wrapped in
    /// TargetInvocationException.
    /// </summary>
    private static void SeparatelyMultiDelegateInvoke(Delegate target, params object[] args)
    {
        // The timer is created lazily on first use and shared by every call; its name is
        // overwritten with Target and Method before each subscriber starts.
        if (account_ == null)
        {
            account_ = new AverageDurationAccount();
        }
        Delegate[] invocationList = target.GetInvocationList();
        foreach (Delegate arg in invocationList)
        {
            account_.name = string.Format("{0} {1}", arg.Target, arg.Method);
            account_.Start();
            try
            {
                arg.DynamicInvoke(args);
            }
            catch (Exception exc)
            {
                // The report carries the whole delegate as context, not the single subscriber that
                // failed.
                Exc.Report(3004, "SeparatelyMultiDelegateInvoke", target, exc: exc);
            }
            // End runs after the catch, so a failing subscriber is still timed.
            account_.End();
        }
    }

    /// <summary>
    /// ButtonSet.Up in the form button.Up(action, group).
    /// </summary>
    public static HudSystem.ButtonSetData Up(this UIButton button, Action action, HudSystem.ButtonSetGroup group)
    {
        return ButtonSet.Up(button, action, group);
    }

    /// <summary>
    /// Calls the function on each value and removes the entries it returns true for.
    /// </summary>
    public static void IterateAndRemove<TKey, TValue>(this System.Collections.Generic.Dictionary<TKey, TValue> dictionary, Func<TValue, bool> function)
    {
        // Keys are collected first and removed afterwards so the dictionary is not changed while
        // it is being enumerated; e.g. {a:1, b:2, c:3} with v => v > 1 leaves {a:1}.
        var remove = new System.Collections.Generic.List<TKey>();
        foreach (var pair in dictionary)
        {
            if (function(pair.Value))
                remove.Add(pair.Key);
        }
        foreach (var key in remove)
            dictionary.Remove(key);
    }
}
