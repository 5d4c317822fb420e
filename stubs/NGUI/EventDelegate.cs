// Stand-in for NGUI's EventDelegate: a callback kept in a widget's event list (onClick, onChange...).
using System.Collections.Generic;

public class EventDelegate
{
    public delegate void Callback();

    private readonly Callback callback_;

    private EventDelegate(Callback call)
    {
        callback_ = call;
    }

    /// <summary>Replaces whatever the list holds with this callback.</summary>
    public static EventDelegate Set(List<EventDelegate> list, Callback callback)
    {
        list.Clear();
        var del = new EventDelegate(callback);
        list.Add(del);
        return del;
    }

    /// <summary>Adds the callback unless the list already holds it.</summary>
    public static EventDelegate Add(List<EventDelegate> list, Callback callback)
    {
        foreach (EventDelegate existing in list)
        {
            if (existing.callback_ == callback)
            {
                return existing;
            }
        }
        var del = new EventDelegate(callback);
        list.Add(del);
        return del;
    }

    /// <summary>Runs every callback of the list, in order (a copy, so callbacks may change the list).</summary>
    internal static void Execute(List<EventDelegate> list)
    {
        if (list == null)
        {
            return;
        }
        foreach (EventDelegate del in list.ToArray())
        {
            del.callback_?.Invoke();
        }
    }
}
